/*
 * Exercises the level select screen, its mission list and LevelManager's unlock and purchase
 * rules. The constructor builds a banner, a LevelSelectControl with its images, texts and Loading
 * object, and a hidden InsideLevel with an InsideLevelControl whose entry prefab has a number text
 * and three star images. Tests start from 1000 money with only the first level owned, and count
 * lit stars by comparing sprites with the lit field.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    readonly LevelSelectControl select;
    readonly AdmobVNTIS banner;
    readonly InsideLevelControl missions;
    /// <summary>
    /// Kept as one instance, so a star counts as earned only when its sprite is this exact object.
    /// </summary>
    readonly Sprite lit = new Texture2D(1, 1).ToSprite();

    public LevelTests()
    {
        banner = Add<AdmobVNTIS>("AdmobVNTISObject");
        select = Add<LevelSelectControl>("LevelSelect");
        select.PanelImage = Add<Image>("Image");
        select.LockImage = Add<Image>("Lock");
        select.IconPerTime = Add<Image>("Icon");
        select.Buy = Add<Button>("Buy");
        select.PanelAreYouSure = Child("AreYouSure");
        select.MissionsNumber = Add<Text>("Missions");
        select.LevelMoney = Add<Text>("Price");
        select.HighScoreScore = Add<Text>("HighScore");
        select.LevelName = Add<Text>("Name");
        select.Loading = Child("Loading");
        // Loading shows only while a scene load is pending.
        select.Loading.SetActive(false);

        // The mission list: an entry prefab with its number and three stars.
        GameObject entry = Child("Entry");
        entry.AddComponent<Image>();
        entry.AddComponent<Button>();
        Add<Text>("Number", entry);
        // The Number text becomes child 0 and the three stars children 1 to 3 of each entry, the
        // order the mission test reads them in.
        for (int i = 0; i < 3; i++)
            Add<Image>("Star", entry);
        select.InsideLevel = Child("InsideLevel");
        select.InsideLevel.SetActive(false);
        missions = select.InsideLevel.AddComponent<InsideLevelControl>();
        missions.LevelBase = Child("LevelBase");
        missions.InsideLevelObject = entry;
        missions.FatherObject = Child("Missions");
        missions.EnabledStar = lit;
        missions.NonEnabledStar = new Texture2D(1, 1).ToSprite();
    }

    [Fact]
    public void LevelSelectWrapsShowsEachLevelAndBuysAfterTheQuestion()
    {
        Host.Frame();
        // The level select shows the banner on its first frame.
        Assert.True(banner.bannerShown);
        Assert.Equal("City", select.LevelName.text);
        Assert.Equal("City", select.PanelImage.sprite.name);
        // The first level has five missions, none of them done yet.
        Assert.Equal("0/5", select.MissionsNumber.text);
        Assert.Equal("0", select.HighScoreScore.text);
        Assert.False(select.Buy.gameObject.activeSelf);

        select.Previous();
        // Previous from City wraps to the last level, Snow; two Nexts from there pass City and
        // reach Desert.
        Assert.Equal("Snow", select.LevelName.text);
        select.Next();
        select.Next();
        Assert.Equal("Desert", select.LevelName.text);
        Assert.Equal("500", select.LevelMoney.text);
        // Desert costs 500 and is locked.
        Assert.True(select.LockImage.enabled);

        select.Buy.onClick.Invoke();
        Assert.True(select.PanelAreYouSure.activeSelf);
        // Buy only opens the question; No closes it without charging.
        select.AreYouNo();
        Assert.False(select.PanelAreYouSure.activeSelf);
        Assert.Equal(1000, UserInterface.Money);
        select.Buy.onClick.Invoke();
        select.AreYouYes();
        // Yes pays 500 from the 1000, unlocks the level and hides Buy.
        Assert.Equal(500, UserInterface.Money);
        Assert.False(select.LockImage.enabled);
        Assert.False(select.Buy.gameObject.activeSelf);

        ManagerBase<LevelManager>.Instance.SetAvaible(4);
        select.Previous();
        select.Next();
        // SetAvaible(4) opens missions 0 to 4; stepping away and back redraws the level, which now
        // shows 5/5.
        Assert.Equal("5/5", select.MissionsNumber.text);

        select.Back();
        // Back shows Loading at once and loads Menu a few frames later.
        Assert.True(select.Loading.activeSelf);
        Frames(5);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void MissionListLightsEarnedStarsLoadsOpenMissionsAndGoesBack()
    {
        // Disabled, the select screen's own Start and Update don't run, so only the calls below
        // drive it.
        select.enabled = false;
        LevelManager.InsideStar(0, 2);
        // Mission 0 has earned 2 stars, and missions 0 and 1 are open.
        ManagerBase<LevelManager>.Instance.SetAvaible(1);
        select.Play();

        Transform list = missions.FatherObject.transform;
        Assert.False(missions.LevelBase.activeSelf);
        // Play hides LevelBase and fills the list with one entry per mission, named City_ plus its
        // index.
        Assert.Equal(5, list.childCount);
        Transform first = list.GetChild(0);
        Assert.Equal("City_0", first.name);
        Assert.Equal("0", first.GetChild(0).GetComponent<Text>().text);
        int litStars = 0;
        for (int j = 1; j < 4; j++)
            if (first.GetChild(j).GetComponent<Image>().sprite == lit)
                litStars++;
        Assert.Equal(2, litStars);
        Assert.Equal(Color.white, list.GetChild(1).GetComponent<Image>().color);
        // An open mission keeps a white image; a locked one is tinted blue.
        Assert.Equal(Color.blue, list.GetChild(2).GetComponent<Image>().color);

        list.GetChild(2).GetComponent<Button>().onClick.Invoke();
        missions.Back();
        Host.Frame();
        // Clicking the locked mission 2 loads nothing; Back clears the list, shows LevelBase again
        // and hides InsideLevel.
        Assert.Equal("", Application.loadedLevelName);
        Assert.Equal(0, list.childCount);
        Assert.True(missions.LevelBase.activeSelf);
        Assert.False(select.InsideLevel.activeSelf);

        banner.showBanner();
        select.Play();
        list.GetChild(1).GetComponent<Button>().onClick.Invoke();
        Host.Frame();
        // Opening mission 1 hides the banner, stores the mission index and loads City_1.
        Assert.False(banner.bannerShown);
        Assert.Equal(1, LevelManager.CurrentInsideIndex);
        Assert.Equal("City_1", Application.loadedLevelName);
    }

    [Fact]
    public void LevelsNeedTheMoneyUnlocksNeverGoBackAndTheLastMissionReturnsToLevelSelect()
    {
        LevelManager levels = ManagerBase<LevelManager>.Instance;
        UserInterface.Money = 100;
        // With 100 money, level 1 can't be bought and nothing is taken.
        Assert.False(LevelManager.Buy(levels.Get(1)));
        Assert.False(LevelManager.IsBuyed(levels.Get(1)));
        Assert.Equal(100, UserInterface.Money);

        levels.SetAvaible(3);
        levels.SetAvaible(1);
        // A later, lower SetAvaible doesn't close missions, so 3 stays open and 4 stays shut.
        Assert.True(levels.IsAvaibleInside(3));
        Assert.False(levels.IsAvaibleInside(4));

        LevelManager.CurrentInsideIndex = 4;
        // Finishing mission 4, the last of five, records its 3 stars and returns to LevelSelect.
        levels.NextLevel(3);
        Frames(5);
        Assert.Equal(3, LevelManager.Inside(4));
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }
}
