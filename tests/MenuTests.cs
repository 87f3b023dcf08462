/*
 * Covers language choice and text localization, the main menu panels and the options screen.
 * LanguageManager is one shared instance: its language comes from the CurrentLanguage pref when
 * saved, otherwise from the UI culture, and it raises OnLanguageChanged on a switch, which
 * LanguageObject texts follow. The first test runs the first-open language picker and then a later
 * open; the others drive the menu and options, and some tests set the pref or the culture first to
 * fix the starting language.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Builds the button prefab that LanguageScene copies once per language.
    /// </summary>
    static LanguageScene LanguageScene(GameObject next)
    {
        GameObject buttonPrefab = Child("LanguageButton");
        buttonPrefab.AddComponent<Image>();
        buttonPrefab.AddComponent<Button>();
        LanguageScene scene = Add<LanguageScene>("LanguageScene");
        scene.ButtonObject = buttonPrefab;
        return scene;
    }

    [Fact]
    public void FirstOpenOffersEachLanguageAndNextLoadsMenuLaterOpensGoStraightToMenu()
    {
        GameObject next = Child("Next");
        next.AddComponent<Button>();
        next.AddComponent<LevelLoader>().LevelName = "Menu";
        Transform panel = Add<GridLayoutGroup>("Panel").transform;
        LanguageScene(next);
        Host.Frame();

        // The picker adds one button per language, en then tr, each named after its code and
        // showing a flag whose texture has the same name.
        Assert.Equal(2, panel.childCount);
        Assert.Equal("en", panel.GetChild(0).name);
        Assert.Equal("tr", panel.GetChild(1).name);
        Assert.Equal("tr", panel.GetChild(1).GetComponent<Image>().sprite.texture.name);
        // The picker sets the grid cell size to 320 by 180.
        Assert.Equal(new Vector2(320, 180), panel.GetComponent<GridLayoutGroup>().cellSize);
        // Next stays hidden until a language is picked.
        Assert.False(next.activeSelf);

        panel.GetChild(1).GetComponent<Button>().onClick.Invoke();
        Assert.True(next.activeSelf);
        // Clicking a language button sets that language and shows Next.
        Assert.Equal("tr", ManagerBase<LanguageManager>.Instance.CurrentPack.CurrentLanguage);
        next.GetComponent<Button>().onClick.Invoke();
        Frames(5);
        // Next's LevelLoader loads Menu after a few frames.
        Assert.Equal("Menu", Application.loadedLevelName);

        Application.LoadLevel(0);
        Host.Frame();
        Add<LanguageScene>("LanguageScene");
        Frames(6);
        // Back at scene 0, a new LanguageScene sees the first open is over and goes to Menu by
        // itself within 6 frames.
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void TextsShowTheirWordInTheSavedElseSystemLanguageAndFollowASwitch()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // With no saved language, the Turkish culture picks tr for the texts.
        CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
        try
        {
            Text play = Add<Text>("Play");
            play.gameObject.AddComponent<LanguageObject>().Text = "Play";
            Text unknown = Add<Text>("Unknown");
            unknown.text = "x";
            unknown.gameObject.AddComponent<LanguageObject>().Text = "NoSuchWord";
            Host.Frame();
            Assert.Equal("Oyna", play.text);
            // A key missing from the language clears the text instead of keeping its old value.
            Assert.Equal("", unknown.text);

            Font font = new Font();
            ManagerBase<LanguageManager>.Instance.DefaultFont = font;
            ManagerBase<LanguageManager>.Instance.Set("en");
            Assert.Equal("Play", play.text);
            // Set updates texts that already exist and gives them the DefaultFont.
            Assert.Same(font, play.font);

            // A new scene's manager reads the saved language back.
            Application.LoadLevel("Menu");
            Host.Frame();
            // The saved en is read back by the manager of the new scene.
            Assert.Equal("Play", ManagerBase<LanguageManager>.Instance["Play"]);

            // A text that starts after the manager shows the saved language's own font.
            Font own = new Font();
            Language en = ManagerBase<LanguageManager>.Instance.CurrentPack.GetCurrentLanguage();
            en.FontIsOverrided = true;
            en.OverrideFont = own;
            // A frame lets the manager settle before the new text is added.
            Host.Frame();
            Text later = Add<Text>("Later");
            later.gameObject.AddComponent<LanguageObject>().Text = "Play";
            Host.Frame();
            // A text added later takes the current language's override font instead of the
            // default.
            Assert.Same(own, later.font);
        }
        finally
        {
            // The culture is put back so other tests keep their own.
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void LanguageSwitchWrapsBothWaysAndSettingTheSameNameRaisesNothing()
    {
        PlayerPrefs.SetString("CurrentLanguage", "en");
        LanguageManager languages = ManagerBase<LanguageManager>.Instance;
        int changes = 0;
        languages.OnLanguageChanged += () => changes++;
        languages.Set("en");
        // Setting the language it already has raises no event.
        Assert.Equal(0, changes);
        languages.Next();
        languages.Next();
        // With two languages, two Nexts wrap back to en.
        Assert.Equal("en", languages.CurrentPack.CurrentLanguage);
        languages.Previous();
        Assert.Equal("tr", languages.CurrentPack.CurrentLanguage);
        // Previous from en wraps to tr; that is three switches, each raising one event.
        Assert.Equal(3, changes);
    }

    [Fact]
    public void MenuReappliesQualitySwapsPanelsLoadsLevelSelectAndOpensTheStore()
    {
        UserInterface.QualityLevel = 4;
        PanelController menu = Add<PanelController>("Main");
        menu.Menu = Child("Menu");
        menu.Options = Child("Options");
        Host.Frame();
        // The saved quality level 4 is applied again when the menu starts.
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.False(menu.Options.activeSelf);

        menu.OpenSettings();
        Assert.True(menu.Options.activeSelf);
        // Settings and menu swap, so only one panel shows at a time.
        Assert.False(menu.Menu.activeSelf);
        menu.CloseSettings();
        Assert.False(menu.Options.activeSelf);
        Assert.True(menu.Menu.activeSelf);

        menu.AdsLoad();
        // AdsLoad opens a store page URL.
        Assert.Contains("details?id=", Host.OpenedUrl);

        menu.LoadScene();
        Frames(4);
        Assert.NotNull(GameObject.Find("GamePackLoadObject"));
        // LoadScene creates GamePackLoadObject, but after four frames the level has not loaded
        // yet.
        Assert.Equal("", Application.loadedLevelName);
        Host.Frame();
        // The load lands on the fifth frame.
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void OptionsMoveQualitySaveTheSchemeSwitchLanguageAndDeleteAll()
    {
        // Starting from scene 1 makes the return to scene 0 after YesAll visible.
        Application.LoadLevel(1);
        Host.Frame();
        PlayerPrefs.SetString("CurrentLanguage", "en");
        OptionsScript options = Add<OptionsScript>("Options");
        options.LanguageIcon = Add<Image>("Icon");
        options.ButtonActiveSprite = new Texture2D(1, 1).ToSprite();
        options.AccelerationButton = Add<Button>("Acceleration");
        options.SteeringButton = Add<Button>("Steering");
        options.ButtonsButton = Add<Button>("Buttons");
        foreach (Button b in new[] { options.AccelerationButton, options.SteeringButton, options.ButtonsButton })
            b.gameObject.AddComponent<Image>();
        Sprite plain = new Texture2D(1, 1).ToSprite();
        options.ButtonsButton.GetComponent<Image>().sprite = plain;
        options.DeletePanel = Child("Delete");
        options.QualityText = Add<Text>("Quality");
        options.QualityRease = Add<Image>("Up");
        options.QualityDuse = Add<Image>("Down");
        Host.Frame();
        Assert.Equal("Simple", options.QualityText.text);

        for (int i = 0; i < 4; i++)
            options.QualityIncrease();
        Assert.Equal(5, UserInterface.QualityLevel);
        Assert.Equal("Fantastic", options.QualityText.text);
        // Four increases reach level 5, the top, which disables the up arrow.
        Assert.False(options.QualityRease.enabled);
        for (int i = 0; i < 5; i++)
            options.QualityReduce();
        Assert.Equal(0, UserInterface.QualityLevel);
        Assert.False(options.QualityDuse.enabled);
        // Five reductions from 5 reach 0, which disables the down arrow and enables the up arrow
        // again.
        Assert.True(options.QualityRease.enabled);

        options.AccelerationButton.onClick.Invoke();
        Assert.Equal(1, UserInterface.Controller);
        options.SteeringButton.onClick.Invoke();
        // The schemes are stored as 1 for acceleration, 3 for steering and 2 for buttons.
        Assert.Equal(3, UserInterface.Controller);
        Assert.Same(options.ButtonActiveSprite, options.SteeringButton.GetComponent<Image>().sprite);
        // The chosen button gets ButtonActiveSprite; the test expects the others to show the plain
        // sprite, which was set only on ButtonsButton.
        Assert.Same(plain, options.AccelerationButton.GetComponent<Image>().sprite);
        options.ButtonsButton.onClick.Invoke();
        Assert.Equal(2, UserInterface.Controller);

        options.NextLanguage();
        // Switching language redraws the quality label in the new language and swaps the flag
        // icon.
        Assert.Equal("En Hızlı", options.QualityText.text);
        Assert.Equal("tr", options.LanguageIcon.sprite.texture.name);
        options.PreviousLanguage();
        Assert.Equal("en", options.LanguageIcon.sprite.texture.name);

        options.CreateDeletePanel();
        Assert.True(options.DeletePanel.activeSelf);
        // No only closes the delete panel.
        options.NoAll();
        Assert.False(options.DeletePanel.activeSelf);
        options.YesAll();
        // YesAll removes the saved prefs, the Controller key among them.
        Assert.False(PlayerPrefs.HasKey("Controller"));
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
        // The next frame loads scene 0.
        Assert.Equal("", Application.loadedLevelName);
    }
}
