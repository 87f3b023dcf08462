/*
 * Drives a mission scene. The constructor loads City_1 and builds ControllerControl with its
 * panels and three star images, a PanelWin with its own stars, a Car-tagged car with a Rigidbody
 * at x=100 and a DistanceNextLevel finish. Each test steps frames through Host and checks one
 * part: scheme choice and steering, gear and nitro, star drain and game over, block hits, coins,
 * the finish and win panel, and the camera. Static state such as UserInterface.Controller,
 * LevelManager indices and IsStarted is set before the frames that read it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : SceneTest
{
    readonly ControllerControl control;
    readonly MobileInput input;
    readonly PanelWin win;
    readonly DistanceNextLevel finish;
    readonly GameObject car;

    // A mission scene: the controls, the stars, the win panel, the car and the finish.
    public DrivingTests()
    {
        // The level loads and steps before anything is built, so every object below belongs to
        // City_1; the tests that reload it expect control to be gone afterwards.
        Application.LoadLevel("City_1");
        Host.Frame();
        GameObject controls = Child("ControllerControl");
        input = controls.AddComponent<MobileInput>();
        control = controls.AddComponent<ControllerControl>();
        control.Panel = Child("Panel");
        control.ControllerAcceleration = Child("Acceleration");
        control.ControllerButtons = Child("Buttons");
        control.ControllerSteer = Child("Steer");
        control.SelectController = Child("Select");
        control.GameOverMenu = Child("GameOver");
        control.EscapeMenu = Child("Escape");
        // These three start hidden so the tests can see the code show them.
        foreach (GameObject hidden in new[] { control.SelectController, control.GameOverMenu, control.EscapeMenu })
            hidden.SetActive(false);
        control.Star1 = Add<Image>("Star1");
        control.Star2 = Add<Image>("Star2");
        control.Star3 = Add<Image>("Star3");
        win = control.PanelWin = Add<PanelWin>("PanelWin");
        win.Star1 = Add<Image>("WinStar1", win.gameObject);
        win.Star2 = Add<Image>("WinStar2", win.gameObject);
        win.Star3 = Add<Image>("WinStar3", win.gameObject);
        // The win panel stays hidden until the car reaches the finish.
        win.gameObject.SetActive(false);
        car = Child("Car");
        car.tag = "Car";
        car.AddComponent<Rigidbody>();
        // At x=100 the car is out of reach of the finish, which keeps its default position; moving
        // the car to x=2 later triggers the win.
        car.transform.position = new Vector3(100, 0, 0);
        finish = Add<DistanceNextLevel>("Finish");
    }

    [Fact]
    public void ChosenSchemeIsSavedAndButtonsAndWheelSteerTheCar()
    {
        Host.Frame();
        // Before a scheme is chosen, the first frame shows the scheme picker.
        Assert.True(control.SelectController.activeSelf);
        // Choosing buttons stores scheme 2 in UserInterface.Controller, hides the picker and shows
        // only the button controls.
        control.SetButtonsDefault();
        Assert.Equal(2, UserInterface.Controller);
        Assert.False(control.SelectController.activeSelf);
        Assert.False(control.ControllerAcceleration.activeSelf);
        Assert.False(control.ControllerSteer.activeSelf);
        Assert.True(control.ControllerButtons.activeSelf);

        SteeringWheel wheel = Add<SteeringWheel>("Wheel");
        wheel.gameObject.AddComponent<ControllerSteering>().MobileInput = control.gameObject;
        wheel.angle = -100;
        Host.Frame();
        // The wheel writes into the MobileInput on the object it points at; this test expects an
        // angle of -100 to become a steer of -0.5.
        Assert.Equal(-0.5f, input.steer);
        // The wheel is switched off so that only the button writes steer from here on.
        wheel.gameObject.SetActive(false);

        ControllerButton right = Add<ControllerButton>("Right");
        Host.Frame();
        right.SpanValue(1);
        Frames(10);
        // Steer ramps instead of jumping: the test expects 0.4 after 10 frames of holding Right,
        // the full 1 by 30 frames, and a fall to 0.5 over 25 frames once released.
        Assert.Equal(0.4f, input.steer, 3);
        Frames(20);
        Assert.Equal(1f, input.steer);
        right.EndSpan();
        Frames(25);
        Assert.Equal(0.5f, input.steer, 3);
    }

    [Fact]
    public void GearTogglesDirectionAndNitroComesBackAfterItsTimeSpan()
    {
        GameObject canvas = Child("Canvas");
        VehicleMenu menu = canvas.AddComponent<VehicleMenu>();
        menu.gearbox = canvas.AddComponent<GearboxTransmission>();
        GearBox gear = Add<GearBox>("Gear");
        gear.GearObject = gear.gameObject;
        gear.gameObject.AddComponent<Image>();
        AudioSource click = gear.gameObject.AddComponent<AudioSource>();
        gear.GearD = new Texture2D(1, 1).ToSprite();
        gear.GearZ = new Texture2D(1, 1).ToSprite();
        // GearBox is expected to find the VehicleMenu's gearbox within these 11 frames.
        Frames(11);
        Assert.Same(menu.gearbox, gear.gearbox);

        // Each ChangeGear flips the static Gear between 1 and -1, swaps the sprite between GearD
        // and GearZ and plays the click sound.
        gear.ChangeGear();
        Assert.Equal(-1, ControllerControl.Gear);
        Assert.Same(gear.GearZ, gear.GetComponent<Image>().sprite);
        Assert.True(click.isPlaying);
        gear.ChangeGear();
        Assert.Equal(1, ControllerControl.Gear);
        Assert.Same(gear.GearD, gear.GetComponent<Image>().sprite);

        Button nitro = Add<Button>("Nitro");
        input.SetBoost(true);
        // Boost stays on and the Nitro button stays disabled through 240 frames; by frame 500 both
        // have reset, so nitro lasts a fixed span before it comes back.
        control.VisibilityNitroFalse();
        Frames(240);
        Assert.False(nitro.interactable);
        Assert.True(input.boost);
        Frames(260);
        Assert.True(nitro.interactable);
        Assert.False(input.boost);
    }

    [Fact]
    public void StarsDrainByDifficultyUntilGameOverAndTheMenusReloadOrLeave()
    {
        UserInterface.Controller = 1;
        // Level index 2 drains faster than the default used in the easy test: after Frames(50,
        // 0.2f) Star3 is half empty here but only a fifth empty there.
        ManagerBase<LevelManager>.Instance.ActiveIndex = 2;
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(control.EscapeMenu.activeSelf);
        // A second Escape closes the escape menu again, so the key toggles it.
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.False(control.EscapeMenu.activeSelf);

        // The stars drain only while IsStarted is true.
        control.IsStarted = true;
        Frames(50, 0.2f);
        Assert.Equal(0.5f, control.Star3.fillAmount, 3);
        Assert.Equal(3, finish.StarSize);
        Frames(55, 0.2f);
        Assert.Equal(0, control.Star3.fillAmount);
        // StarSize counts the stars that still have fill; it drops from 3 to 2 when Star3 reaches
        // 0.
        Assert.Equal(2, finish.StarSize);
        Assert.False(control.GameOverMenu.activeSelf);
        Frames(200, 0.2f);
        Assert.Equal(0, finish.StarSize);
        Assert.True(control.GameOverMenu.activeSelf);
        // Once StarSize reaches 0 the game-over menu shows and the car's drag is set to 35.
        Assert.Equal(35, car.GetComponent<Rigidbody>().drag);

        control.Retry();
        Host.Frame();
        // Unity's overloaded equality makes a destroyed component compare equal to null, which
        // shows that the reload removed the old scene; the reference can still be used for the
        // next call.
        Assert.True(control == null);
        Assert.Equal("City_1", Application.loadedLevelName);
        control.ReturnTheMenu();
        Host.Frame();
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void EasyLevelsDrainSlowerAndABlockHitTakesTheTopStarOncePerThreeSeconds()
    {
        UserInterface.Controller = 1;
        control.IsStarted = true;
        Frames(50, 0.2f);
        // With no level index set, the same drain leaves Star3 at 0.8 instead of 0.5.
        Assert.Equal(0.8f, control.Star3.fillAmount, 3);
        // Draining stops here, so from now on only block hits change the stars.
        control.IsStarted = false;

        Block block = Add<Block>("Wall");
        // A frame first, so Block has started before the collision messages arrive.
        Host.Frame();
        block.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = block.gameObject });
        // A hit by anything but the car leaves the stars alone.
        Assert.Equal(0.8f, control.Star3.fillAmount, 3);
        block.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        Assert.Equal(0, control.Star3.fillAmount);
        block.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        // A second car hit right after the first is ignored, so Star2 stays full.
        Assert.Equal(1, control.Star2.fillAmount);
        Frames(150);
        block.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        // After 150 frames the cooldown has passed, so this hit empties Star2 while Star1 stays
        // full.
        Assert.Equal(0, control.Star2.fillAmount);
        Assert.Equal(1, control.Star1.fillAmount);
    }

    [Fact]
    public void CoinPaysOnceWhenTheCarComesCloseFliesToTheCounterAndGoes()
    {
        GiveSomePoint coin = Add<GiveSomePoint>("Coin");
        AudioSource sound = coin.gameObject.AddComponent<AudioSource>();
        coin.transform.position = new Vector3(50, 0, 0);
        Child("TargCoin").transform.position = new Vector3(50, 10, 0);
        Host.Frame();
        // Money starts at 1000; the car is still 50 units away, so nothing is paid.
        Assert.Equal(1000, UserInterface.Money);

        car.transform.position = new Vector3(52, 0, 0);
        Host.Frame();
        // With the car 2 units from the coin, the frame pays 10 once and plays the sound; later
        // frames pay nothing more.
        Assert.Equal(1010, UserInterface.Money);
        Assert.True(sound.isPlaying);
        Frames(10);
        Assert.Equal(1010, UserInterface.Money);
        // The coin then flies towards TargCoin, which sits 10 units above it, and is destroyed
        // before 255 frames pass.
        Assert.True(coin.transform.position.y > 1);
        Frames(245);
        Assert.Null(GameObject.Find("Coin"));
    }

    [Fact]
    public void ReachingTheFinishShowsTheStarsLeftAndNextOpensTheNextMission()
    {
        UserInterface.Controller = 1;
        LevelManager.CurrentInsideIndex = 1;
        control.IsStarted = true;
        Host.Frame();
        // With Star3 empty, two stars are left when the car reaches the finish.
        control.Star3.fillAmount = 0;
        Host.Frame();
        car.transform.position = new Vector3(2, 0, 0);
        Host.Frame();
        Assert.True(win.gameObject.activeSelf);
        // Reaching the finish shows the win panel with only the stars still left, and hides the
        // driving panel.
        Assert.False(control.Panel.activeSelf);
        Assert.True(win.Star2.gameObject.activeSelf);
        Assert.False(win.Star3.gameObject.activeSelf);
        Host.Frame();
        Assert.Equal(35, car.GetComponent<Rigidbody>().drag);

        win.PanelNext();
        Frames(5);
        // PanelNext records the 2 stars for mission 1, unlocks mission 2 and loads City_2.
        Assert.Equal(2, LevelManager.Inside(1));
        Assert.True(ManagerBase<LevelManager>.Instance.IsAvaibleInside(2));
        Assert.Equal("City_2", Application.loadedLevelName);
    }

    [Fact]
    public void OneStarHidesTheOtherTwoAndRestartReloadsTheMission()
    {
        // SetStar(1) shows Star1 and hides Star2 and Star3.
        win.SetStar(1);
        Assert.True(win.Star1.gameObject.activeSelf);
        Assert.False(win.Star2.gameObject.activeSelf);
        Assert.False(win.Star3.gameObject.activeSelf);
        win.Restart();
        Frames(5);
        Assert.True(control == null);
        Assert.Equal("City_1", Application.loadedLevelName);
    }

    [Fact]
    public void CameraClosesOnItsPointTurnsToTheTargetAndCyclesPoints()
    {
        CameraPosition view = Add<CameraPosition>("Camera");
        view.Cameras.Add(Child("Point0"));
        view.Cameras.Add(Child("Point1"));
        view.Cameras[0].transform.position = new Vector3(10, 0, 0);
        view.LookTarget = Child("Look");
        view.LookTarget.transform.position = new Vector3(10, 0, 10);
        Host.Frame();
        // One frame moves the camera from the origin towards Point0 at x=10, but only to x=0.4.
        Assert.Equal(0.4f, view.transform.position.x, 4);
        float yaw = view.transform.rotation.eulerAngles.y;
        // The yaw moves only a little towards the target, which sits near 45 degrees to the side,
        // so it turns gradually.
        Assert.InRange(yaw, 1f, 3f);

        view.Next();
        Assert.Equal(1, view.Index);
        // With two points, Next cycles 0, 1, 0.
        view.Next();
        Assert.Equal(0, view.Index);
    }
}
