/*
 * Runs the race HUD. It drains three star images over time at a rate set by difficulty, tells the
 * DistanceNextLevel target how many stars remain, and shows the game-over menu once all are empty.
 * It also keeps only the chosen control scheme's panel visible, toggles the escape menu, and
 * switches the nitro button on and off on timers. Block calls StartFillDown on a collision, and
 * DistanceNextLevel reads PanelWin and Panel from here when the car reaches the target.
 */
using UnityEngine;
using UnityEngine.UI;
public class ControllerControl : MonoBehaviour {

	public PanelWin PanelWin;
	public GameObject Panel;
	public GameObject ControllerAcceleration;
	public GameObject ControllerButtons;
	public GameObject ControllerSteer;
	public GameObject SelectController;
	public GameObject GameOverMenu;
	public GameObject EscapeMenu;
	public MobileInput mInput;
	public GameObject Steering;
	public bool IsStarted;
	public Image Star1;
	public Image Star2;
	public Image Star3;
    public DistanceNextLevel NextLevelTrigger;
    private bool locked;
	/// <summary>
	/// Static, so GearBox writes it as 1 or -1 without needing a reference.
	/// </summary>
	public static int Gear=1;
    /// <summary>
    /// Clears the lock that StartFillDown sets; it runs through Invoke 3 seconds later.
    /// </summary>
    void Lock()
    {
      locked=false;
    }
    	/// <summary>
    	/// A penalty drains the highest star that is not empty by multi*deltaTime, then ignores
    	/// further calls for 3 seconds. For example, multi 50 at a deltaTime of 0.02 removes 1.0,
    	/// which is a whole star.
    	/// </summary>
    	public void StartFillDown(int multi)
    {
        if(!locked)
        {
           locked=true; 
		if(Star3.fillAmount>0)
			Star3.fillAmount-=multi*Time.deltaTime;
		else if(Star2.fillAmount>0)
			Star2.fillAmount-=multi*Time.deltaTime;
		else if(Star1.fillAmount>0)
			Star1.fillAmount-=multi*Time.deltaTime;
        Invoke("Lock",3);
        }
        
    }
    void Update () 
	{
		// Adds mInput.steer to all three Euler axes of the wheel every frame.
		if(Steering!=null)
		Steering.transform.localEulerAngles=new Vector3(
			Steering.transform.localEulerAngles.x+mInput.steer,
			Steering.transform.localEulerAngles.y+mInput.steer,
			Steering.transform.localEulerAngles.z+mInput.steer);
		// Stars drain only after the race has started and only when a target was found.
		if(IsStarted)
	     if(NextLevelTrigger!=null)
		{
			float minus=0;
			// Difficulty index 0, 1 or 2 picks the drain rate; any other index leaves minus at 0,
			// so the stars never drain.
			switch (ManagerBase<LevelManager>.Instance.ActiveIndex) 
			{
				case 0:
					minus=ManagerBase<GameManager>.Instance.EasyLevel;
				break;
				case 1:
					minus=ManagerBase<GameManager>.Instance.NormalLevel;
				break;	
				case 2:
					minus=ManagerBase<GameManager>.Instance.HardLevel;
				break;
			}
			// Stars empty from the third down to the first, and StarSize keeps the count of stars
			// still partly filled.
			if(Star3.fillAmount>0)
			{
				Star3.fillAmount-=minus*Time.deltaTime;
				NextLevelTrigger.StarSize=3;
			}
			else if(Star2.fillAmount>0)
			{
				NextLevelTrigger.StarSize=2;
				Star2.fillAmount-=minus*Time.deltaTime;
			}
			else if(Star1.fillAmount>0)
			{
				Star1.fillAmount-=minus*Time.deltaTime;
				NextLevelTrigger.StarSize=1;
			}
			else
			{
				// With every star empty, a win is no longer possible because DistanceNextLevel
				// ignores StarSize 0.
				NextLevelTrigger.StarSize=0;
                GameOver();
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			EscapeMenu.SetActive(!EscapeMenu.activeSelf);
		}
	}
	void GameOver()
	{
        // Acts only while Panel is active; DistanceNextLevel hides Panel on a win, so running out
        // of stars afterwards shows nothing.
        if (Panel.activeSelf)
        {
            EscapeMenu.SetActive(false);
            // Drag 35 on the car's Rigidbody brings it to a near stop behind the menu.
            GameObject.FindWithTag("Car").GetComponent<Rigidbody>().drag = 35;
            GameOverMenu.SetActive(true);
        }
	}
	public void Retry()
	{
        Application.LoadLevel( Application.loadedLevelName);
	}
	public void ReturnTheMenu()
	{
		Application.LoadLevel("LevelSelect");
	}
	void Start()
	{
      mInput=GetComponent<MobileInput>();
      // DistanceNextLevel tags its object "Target" in Awake, which runs before this Start.
      if(GameObject.FindWithTag("Target"))
      NextLevelTrigger=GameObject.FindWithTag("Target").GetComponent<DistanceNextLevel>();
      // A Controller value of 0 means no scheme has been chosen yet, so the selection panel is
      // shown instead.
      if(UserInterface.Controller!=0)
          Begin();
      else
          SelectController.SetActive(true);
    }
    public void VisibilityNitroFalse()
    {
        GameObject.Find("Nitro").GetComponent<Button>().interactable=false;
        // The button becomes usable again after the current pack's NitroTimeSpan.
        Invoke("VisibilityNitroTrue", ManagerBase<CarManager>.Instance.CurrentPack.NitroTimeSpan);
    }
    public void VisibilityNitroTrue()
    {
        GameObject.Find("Nitro").GetComponent<Button>().interactable=true;
        Invoke("ElseTrue", ManagerBase<CarManager>.Instance.CurrentPack.NitroTimeSpan);
        // The boost is switched off at the moment the button comes back.
        GetComponent<MobileInput>().SetBoost(false);
    }
    void Begin()
    {
        SelectController.SetActive(false);
        // Each case hides the two panels that were not chosen: 1 keeps acceleration, 2 keeps the
        // buttons and 3 keeps the steering wheel.
        switch (UserInterface.Controller)
        {
            case 1:
                ControllerButtons.SetActive(false);
                ControllerSteer.SetActive(false);
                break;
            case 2:
                ControllerAcceleration.SetActive(false);
                ControllerSteer.SetActive(false);
                break;
            case 3:
                ControllerAcceleration.SetActive(false);
                ControllerButtons.SetActive(false);
                break;
        }
    }
    public void SetAccelerationDefault()
    {
        UserInterface.Controller = 1;
        Begin();
    }
    public void SetButtonsDefault()
    {
        UserInterface.Controller = 2;
        Begin();
    }
    public void SetSteeringDefault()
    {
        UserInterface.Controller = 3;
        Begin();
    }
}
