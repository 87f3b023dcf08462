/*
 * Checks that the money text follows every change of UserInterface.Money, that music takes the
 * saved volume and that only one MusicObject survives a scene load. It also checks that an equal
 * value raises no MoneyChanged event and that FirstOpen is false when first read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoneyTests : SceneTest
{
    [Fact]
    public void MoneyTextFollowsEveryChangeAndOnlyOneMusicSurvivesLoads()
    {
        Text money = Add<Text>("Money");
        money.gameObject.AddComponent<UserInterfaceMoney>();
        UserInterface.MusicVolume = 0.5f;
        MusicObject music = Add<MusicObject>("Music");
        AudioSource source = music.gameObject.AddComponent<AudioSource>();
        Host.Frame();
        Assert.Equal("1000", money.text);
        Assert.Equal(0.5f, source.volume);
        UserInterface.Money = 12.5f;
        // Money is shown rounded with halves going to the even number: 12.5 gives 12 and 13.5
        // gives 14.
        Assert.Equal("12", money.text);
        UserInterface.Money = 13.5f;
        Assert.Equal("14", money.text);

        Application.LoadLevel("Menu");
        Host.Frame();
        Add<MusicObject>("Music").gameObject.AddComponent<AudioSource>();
        Host.Frame();
        // After the load, the MusicObject added in the new scene is removed and the first one
        // survives.
        Assert.Same(music, Assert.Single(Object.FindObjectsOfType<MusicObject>()));
    }

    [Fact]
    public void MoneyRaisesNoEventOnAnEqualValueAndFirstOpenIsFalseOnlyOnce()
    {
        int changes = 0;
        UserInterface.UserInterfaceHandler count = () => changes++;
        UserInterface.MoneyChanged += count;
        // Setting the value already held, 1000, raises nothing; only the change to 900 counts.
        UserInterface.Money = 1000;
        UserInterface.Money = 900;
        UserInterface.MoneyChanged -= count;
        Assert.Equal(1, changes);

        Assert.False(UserInterface.FirstOpen);
        // The first read of FirstOpen gives false; the second gives true.
        Assert.True(UserInterface.FirstOpen);
    }
}
