/*
 * Manages the car catalogue loaded from a CarPack resource and the player's purchases paid from
 * the shared UserInterface.Money balance. Ownership is stored per car as a PlayerPrefs key built
 * from its name. The selected car is stored as an index into the pack's Cars list. Initialize must
 * run before any instance member or BuyExtra, since they all read CurrentPack.
 */
using UnityEngine;

public class CarManager : ManagerBase<CarManager>
{
    public const string tagName = "Car";

    [HideInInspector]
    public CarPack CurrentPack { get; private set; }

    public override void Initialize()
    {
        base.Initialize();
        // Takes the first CarPack found under Resources/CarPack; an empty result throws on the [0]
        // index.
        CurrentPack = Resources.LoadAll<CarPack>("CarPack")[0];
    }

    void Start()
    {
        gameObject.name = "CarPack";
    }

    public static bool BuyExtra(Car car, ExtraType e)
    {
        switch (e)
        {
            case ExtraType.DriftType:
                if (UserInterface.Money >= Instance.CurrentPack.ExtraDriftPrice)
                {
                    // Upgrades stop once base plus extra reaches 1, but the method still returns
                    // true whenever the price is affordable, even when nothing is charged or
                    // added. Example: Drift 0.6 with DriftExtra 0.4 sums to 1.0, so there is no
                    // charge and no change.
                    if (car.Drift + car.DriftExtra < 1f)
                    {
                        UserInterface.Money -= Instance.CurrentPack.ExtraDriftPrice;
                        car.DriftExtra += Instance.CurrentPack.ExtraDrift;
                    }
                    return true;
                }
                break;
            case ExtraType.SpeedType:
                if (UserInterface.Money >= Instance.CurrentPack.ExtraSpeedPrice)
                {
                    if (car.Speed + car.SpeedExtra < 1f)
                    {
                        UserInterface.Money -= Instance.CurrentPack.ExtraSpeedPrice;
                        car.SpeedExtra += Instance.CurrentPack.ExtraSpeed;
                    }
                    return true;
                }
                break;
        }

        return false;
    }

    public static bool Buy(Car car)
    {
        if (car.Price <= UserInterface.Money)
        {
            PlayerPrefs.SetInt("CAR_" + car.Name, 1);
            UserInterface.Money -= car.Price;
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool IsBuyed(Car car)
    {
        // HasKey alone decides ownership, so any stored value counts as bought.
        if (PlayerPrefs.HasKey("CAR_" + car.Name))
        {
            return true;
        }

        return false;
    }

    public int ActiveIndex
    {
        get { return PlayerPrefs.GetInt("ActiveIndex",0); }
        set { PlayerPrefs.SetInt("ActiveIndex", value); }
    }

    public Car ActiveCar
    {
        get { return Get(ActiveIndex); }
    }

    public Car Get(int i)
    {
        return CurrentPack.Cars[i];
    }

    public int CarCount { get { return CurrentPack.Cars.Count; } }
}
