/*
 * Runs the garage screen. It cycles cars by Index, spawns the current car's garage model, and
 * fills in the name, stat bars, money and price. Buying a car or an upgrade goes through
 * CarManager's static methods. On success the view is rebuilt with CreateCar; on failure the money
 * text's animator gets "nomoney" for one second. The upgrade panel shares one Buy action, and
 * which of its two text children is disabled tells BuyExtra which upgrade was opened.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GarageManager : MonoBehaviour
{
    public int Index;
    public GameObject CarObject;
    public GameObject position;
    public Text CarNameText;
    public Text Money;
    public Slider SpeedBar;
    public Slider DriftBar;
    public Image LockImage;
    public Button BuyButton;
    public Button Select;
    public Image PriceImage;
    public Text CarPrice;
    public Button BuyExtraDrift;
    public Button BuyExtraSpeed;
    public GameObject PanelBuy;
    public void Back()
    {
        ManagerBase<GameManager>.Instance.LoadLevel("Menu");
    }
    void InvokedTime()
    {
        Money.GetComponent<Animator>().SetBool("nomoney", false);
    }
    public void ExtraDriftOpen()
    {
        ClosePanel();
        PanelBuy.SetActive(true);
        // Disabling child 0 is what marks this as the drift upgrade when BuyExtra runs.
        PanelBuy.transform.GetChild(0).GetComponent<Text>().enabled = false;
        GameObject.Find("PriceToExtra").GetComponent<Text>().text = ManagerBase<CarManager>.Instance.CurrentPack.ExtraDriftPrice.ToString();
    }
    public void ExtraSpeedOpen()
    {
        ClosePanel();
        PanelBuy.SetActive(true);
        // Child 0 stays enabled here, and BuyExtra reads that as the speed upgrade.
        PanelBuy.transform.GetChild(1).GetComponent<Text>().enabled = false;
        GameObject.Find("PriceToExtra").GetComponent<Text>().text = ManagerBase<CarManager>.Instance.CurrentPack.ExtraSpeedPrice.ToString();
    }
    /// <summary>
    /// Turns both texts back on, so each open method starts from the same state by calling this
    /// first.
    /// </summary>
    public void ClosePanel()
    {
        PanelBuy.transform.GetChild(0).GetComponent<Text>().enabled = true;
        PanelBuy.transform.GetChild(1).GetComponent<Text>().enabled = true;
        PanelBuy.SetActive(false);
    }
    public void BuyExtra()
    {
        // An enabled child 0 means ExtraSpeedOpen opened the panel, since only ExtraDriftOpen
        // disables child 0.
        if (PanelBuy.transform.GetChild(0).GetComponent<Text>().enabled)
        {
            if (CarManager.BuyExtra(ManagerBase<CarManager>.Instance.Get(Index),ExtraType.SpeedType))
            {
                CreateCar();
                ClosePanel();
                return;
            }
        }
        else
        {
            if (CarManager.BuyExtra(ManagerBase<CarManager>.Instance.Get(Index),ExtraType.DriftType))
            {
                CreateCar();
                ClosePanel();
                return;
            }
        }
        // Reached only when the chosen purchase returned false.
        NoMoney();
        ClosePanel();
    }

    public void NextStage(string stage)
    {
        // The current garage choice becomes CarManager's active car before the scene loads.
        ManagerBase<CarManager>.Instance.ActiveIndex = Index;
        ManagerBase<GameManager>.Instance.LoadLevel(stage);
    }
    void Start()
    {
        PanelBuy.SetActive(false);
        // Replaces any inspector value with the object named "CarName".
        CarNameText = GameObject.Find("CarName").GetComponent<Text>();
        CreateCar();
        // The Buy listener is added once here; CreateCar then refreshes the lock state after a
        // successful purchase.
        BuyButton.onClick.AddListener(() =>
        {
            if (!CarManager.Buy(ManagerBase<CarManager>.Instance.Get(Index)))
                NoMoney();
            else
                CreateCar();
        });
    }
    public void NoMoney()
    {
        Money.GetComponent<Animator>().SetBool("nomoney", true);
        // One second later InvokedTime clears the flag again.
        Invoke("InvokedTime", 1);

    }
    public void Next()
    {
        // Wraps forward, so with CarCount 4, Index 3 becomes 0.
        if (Index < ManagerBase<CarManager>.Instance.CarCount - 1)
            Index++;
        else
            Index = 0;
        CreateCar();
    }
    public void Previous()
    {
        // Wraps backward, so Index 0 becomes CarCount - 1.
        if (Index > 0)
            Index--;
        else
            Index = ManagerBase<CarManager>.Instance.CarCount - 1;
        CreateCar();
    }
    public void CreateCar()
    {
        if (CarObject != null)
        {
            // Removes the old model so that only one car is on display.
            Destroy(CarObject);
        }
        CarObject = Instantiate(ManagerBase<CarManager>.Instance.Get(Index).GaragePrefab, Vector3.zero, Quaternion.identity) as GameObject;
        // The copy takes the prefab's own position, rotation and scale, so each prefab sets its
        // own placement in the garage.
        CarObject.transform.position = ManagerBase<CarManager>.Instance.Get(Index).GaragePrefab.transform.position;
        CarObject.transform.rotation = ManagerBase<CarManager>.Instance.Get(Index).GaragePrefab.transform.rotation;
        CarObject.transform.localScale = ManagerBase<CarManager>.Instance.Get(Index).GaragePrefab.transform.localScale;
        CarNameText.text = ManagerBase<CarManager>.Instance.Get(Index).Name;
        // The bars show base plus bought upgrade. Example: Drift 0.5 plus DriftExtra 0.1 shows 0.6.
        DriftBar.value = ManagerBase<CarManager>.Instance.Get(Index).Drift + ManagerBase<CarManager>.Instance.Get(Index).DriftExtra;
        SpeedBar.value = ManagerBase<CarManager>.Instance.Get(Index).Speed + ManagerBase<CarManager>.Instance.Get(Index).SpeedExtra;
        CarPrice.text = ManagerBase<CarManager>.Instance.Get(Index).Price.ToString();
        // Money is cut to an int for display, so 12.9 shows as 12.
        Money.text = ((int)UserInterface.Money).ToString();
        // Index 0 counts as owned without a purchase. Owned cars show the upgrade buttons and
        // enable Select; locked cars show the price, the lock image and Buy.
        if (Index==0 || CarManager.IsBuyed(ManagerBase<CarManager>.Instance.Get(Index)))
        {
            BuyExtraSpeed.gameObject.SetActive(true);
            BuyExtraDrift.gameObject.SetActive(true); 
            CarPrice.enabled = false;
            LockImage.enabled = false;
            BuyButton.gameObject.SetActive(false);
            Select.enabled = true;
            PriceImage.enabled = false;
        }
        else
        {
            BuyExtraSpeed.gameObject.SetActive(false);
            BuyExtraDrift.gameObject.SetActive(false);
            Select.enabled = false;
            CarPrice.enabled = true;
            LockImage.enabled = true;
            BuyButton.gameObject.SetActive(true);
            PriceImage.enabled = true;
        }
    }
}
