/*
 * Checks how BackTo handles Escape. The constructor builds a Question prefab whose parts BackTo
 * reads by child index: under child 0 sit Cancel, Confirm and a Holder with a Text, and child 1 is
 * a Wait object. The first test asks, cancels, asks again and confirms, then expects the Menu
 * level to load without quitting. The second shows that IsNotAnswerable with ExitGame still gives
 * a dialog whose Confirm quits, and that without ExitGame Escape loads BackLevel with no click.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BackToTests : SceneTest
{
    BackTo back;

    public BackToTests()
    {
        // The dialog text is looked up under the key BackQuestion, so the language is fixed here
        // for the English text checked below.
        PlayerPrefs.SetString("CurrentLanguage", "en");
        // The question prefab: child 0 holds cancel, confirm and a text holder; child 1 shows after confirm.
        GameObject question = Child("Question");
        GameObject ask = Child("Ask", question);
        Add<Button>("Cancel", ask);
        Add<Button>("Confirm", ask);
        Add<Text>("Text", Child("Holder", ask));
        Child("Wait", question);
        back = Add<BackTo>("Back");
        back.Key = "BackQuestion";
        back.CreateQuestion = question;
        back.BackLevel = "Menu";
    }

    static GameObject[] Dialogs()
    {
        // Only instantiated copies carry the "(Clone)" suffix, so the prefab named Question is
        // never counted as an open dialog.
        return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == "Question(Clone)").ToArray();
    }

    static void Escape()
    {
        Host.Press(KeyCode.Escape);
        // Each press gets a frame, so the component's per-frame key check sees it.
        Host.Frame();
    }

    [Fact]
    public void EscapeAsksOnceCancelAllowsAnotherConfirmLoadsBackLevel()
    {
        Escape();
        // A second Escape while a dialog is open must not add another, which Assert.Single checks.
        Escape();
        GameObject dialog = Assert.Single(Dialogs());
        Transform ask = dialog.transform.GetChild(0);
        // Child 2 of Ask is the Holder, after Cancel at 0 and Confirm at 1; its child 0 holds the
        // Text.
        Assert.Equal("Do you want to go back?", ask.GetChild(2).GetChild(0).GetComponent<Text>().text);
        Assert.False(dialog.transform.GetChild(1).gameObject.activeSelf);

        // Cancel removes the dialog after a frame, and a later Escape may open a new one.
        ask.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Host.Frame();
        Assert.Empty(Dialogs());

        Escape();
        dialog = Assert.Single(Dialogs());
        dialog.transform.GetChild(0).GetChild(1).GetComponent<Button>().onClick.Invoke();
        // Confirm hides the Ask part and shows Wait at once; the level loads on the next frame.
        Assert.True(dialog.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(dialog.transform.GetChild(0).gameObject.activeSelf);
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.False(Host.QuitRequested);
    }

    [Fact]
    public void ConfirmQuitsWhenExitGameAndNotAnswerableLoadsAtOnce()
    {
        back.ExitGame = true;
        back.IsNotAnswerable = true;
        Escape();
        // Even with IsNotAnswerable, ExitGame still opens a dialog and loads nothing yet.
        Assert.Equal("", Application.loadedLevelName);
        Dialogs()[0].transform.GetChild(0).GetChild(1).GetComponent<Button>().onClick.Invoke();
        Assert.True(Host.QuitRequested);

        back.ExitGame = false;
        // With ExitGame off, this Escape loads BackLevel within its frame, with no Confirm click.
        Escape();
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
