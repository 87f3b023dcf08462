/*
 * Checks the garage screen and CarManager's purchase rules, starting from the default 1000 money.
 * The first test browses the cars with wrap-around, fails to buy a car it can't afford, buys
 * another, buys one upgrade and fails a second, then starts a stage with the bought car active.
 * The second calls CarManager directly and expects a failed purchase to leave the money untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : SceneTest
{
    [Fact]
    public void GarageWrapsOverCarsBuysWithEnoughMoneyUpgradesAndStartsTheStage()
    {
        Text carName = Add<Text>("CarName");
        GarageManager garage = Add<GarageManager>("Garage");
        garage.Money = Add<Text>("Money");
        Animator moneyFlash = garage.Money.gameObject.AddComponent<Animator>();
        garage.SpeedBar = Add<Slider>("Speed");
        garage.DriftBar = Add<Slider>("Drift");
        garage.LockImage = Add<Image>("Lock");
        garage.BuyButton = Add<Button>("Buy");
        garage.Select = Add<Button>("Select");
        garage.PriceImage = Add<Image>("PriceImage");
        garage.CarPrice = Add<Text>("Price");
        garage.BuyExtraDrift = Add<Button>("ExtraDrift");
        garage.BuyExtraSpeed = Add<Button>("ExtraSpeed");
        garage.PanelBuy = Child("PanelBuy");
        Add<Text>("DriftLabel", garage.PanelBuy);
        Add<Text>("SpeedLabel", garage.PanelBuy);
        Text extraPrice = Add<Text>("PriceToExtra", garage.PanelBuy);
        // The first frame shows car 0, Hatch, which is already owned, so Buy is hidden and the
        // extras are offered.
        Host.Frame();

        Assert.Equal("Hatch", carName.text);
        Assert.Equal("HatchGarage(Clone)", garage.CarObject.name);
        Assert.Equal(0.3f, garage.DriftBar.value);
        Assert.Equal("1000", garage.Money.text);
        Assert.False(garage.BuyButton.gameObject.activeSelf);
        Assert.True(garage.BuyExtraDrift.gameObject.activeSelf);

        // Previous from the first car wraps to the last, Racer.
        garage.Previous();
        Assert.Equal("Racer", carName.text);
        Assert.Equal("2000", garage.CarPrice.text);
        Assert.True(garage.LockImage.enabled);
        garage.BuyButton.onClick.Invoke();
        // Its price of 2000 is more than the 1000 held, so buying sets the animator's nomoney
        // flag; the flag is clear again within 50 frames.
        Assert.True(moneyFlash.GetBool("nomoney"));
        Frames(50);
        Assert.False(moneyFlash.GetBool("nomoney"));

        garage.Next();
        // Two steps forward from the last car wrap past Hatch to car 1, Coupe.
        garage.Next();
        Assert.Equal("Coupe", carName.text);
        garage.BuyButton.onClick.Invoke();
        // Buying Coupe leaves 200 out of 1000, so it costs 800; Buy then hides and the extras
        // show.
        Assert.Equal("200", garage.Money.text);
        Assert.False(garage.BuyButton.gameObject.activeSelf);
        Assert.True(garage.BuyExtraSpeed.gameObject.activeSelf);

        garage.ExtraDriftOpen();
        // The drift extra costs 100; buying it raises DriftBar to 0.6, leaves 100 money and closes
        // the panel.
        Assert.Equal("100", extraPrice.text);
        garage.BuyExtra();
        Assert.Equal(0.6f, garage.DriftBar.value, 4);
        Assert.Equal("100", garage.Money.text);
        Assert.False(garage.PanelBuy.activeSelf);
        garage.ExtraSpeedOpen();
        Assert.Equal("150", extraPrice.text);
        garage.BuyExtra();
        // The speed extra costs 150, more than the 100 left, so the purchase fails with the money
        // flash and SpeedBar stays at 0.6.
        Assert.True(moneyFlash.GetBool("nomoney"));
        Assert.Equal(0.6f, garage.SpeedBar.value);

        garage.NextStage("City_0");
        Frames(5);
        // NextStage stores the shown car, Coupe at index 1, as the active car before loading the
        // stage.
        Assert.Equal(1, ManagerBase<CarManager>.Instance.ActiveIndex);
        Assert.Equal("City_0", Application.loadedLevelName);
    }

    [Fact]
    public void CarPurchasesNeedTheMoneyAndUpgradesStopOnceTheCapIsReached()
    {
        Car car = ManagerBase<CarManager>.Instance.Get(1);
        UserInterface.Money = 50;
        // With only 50 money, neither the car nor its extra can be bought, and nothing is taken.
        Assert.False(CarManager.Buy(car));
        Assert.False(CarManager.BuyExtra(car, ExtraType.DriftType));
        Assert.False(CarManager.IsBuyed(car));
        Assert.Equal(50, UserInterface.Money);

        UserInterface.Money = 1000;
        car.Drift = 0.95f;
        Assert.True(CarManager.BuyExtra(car, ExtraType.DriftType));
        Assert.True(CarManager.BuyExtra(car, ExtraType.DriftType));
        // Starting from a Drift of 0.95, the test expects both calls to return true, DriftExtra to
        // end at 0.1 and 100 to be spent in all.
        Assert.Equal(0.1f, car.DriftExtra);
        Assert.Equal(900, UserInterface.Money);
    }
}
