/*
 * Level selection panel that pages through the level pack by Index and shows the name, image,
 * price, high score and mission progress for that level. Every page change goes through
 * PanelReset, which also copies Index into the manager's ActiveIndex. Play opens the mission list
 * for the shown level. Buying is a two-step flow: the Buy button only opens a confirmation panel,
 * and AreYouYes attempts the purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectControl : MonoBehaviour
{
	public Image PanelImage;
	
	public Image LockImage;

    public Image IconPerTime;

    public Button Buy;

    public Button Use;

    public Button IamSure;

    public Button No;

    public GameObject PanelAreYouSure;

    public Text MissionsNumber;

    public Text LevelMoney;

    public Text HighScoreScore;

    public Text Missions;

    public Text LevelName;

    public int Index;

    public GameObject InsideLevel;

    public GameObject Loading;

    public Level CurrentLevel {
        // Looked up on every access, so it always follows the current Index.
        get { return ManagerBase<LevelManager>.Instance.Get(Index); }
    }

	void Start ()
	{
        if (GameObject.Find("AdmobVNTISObject"))
        {
            GameObject.Find("AdmobVNTISObject").GetComponent<AdmobVNTIS>().showBanner();
        }
	    PanelReset ();
        PanelAreYouSure.SetActive(false);
        Buy.onClick.AddListener(() =>
        {
            PanelAreYouSure.SetActive(true);
        });
	}

    public void Play()
    {
        ManagerBase<LevelManager>.Instance.ActiveIndex = Index;
        InsideLevel.SetActive(true);
    }

    public void Next()
    {
		// Wraps around: with three levels, Next from Index 2 goes to 0, and Previous from 0 goes
		// to 2.
		if (Index < ManagerBase<LevelManager>.Instance.LevelPack.Levels.Count - 1) {
            Index++;
		} else {
			Index = 0;
		}
		PanelReset ();
    }


    public void Previous()
    {
        if (Index > 0) {
			Index--;
		} else {
			Index = ManagerBase<LevelManager>.Instance.LevelPack.Levels.Count - 1;
		}
		PanelReset ();
    }

    public void AreYouYes()
    {
        PanelAreYouSure.SetActive(false);
		// The panel is redrawn only when the purchase reports success; otherwise it keeps showing
		// the locked state.
		if (LevelManager.Buy (CurrentLevel))
        {
            PanelReset();
        }
    }

    public void AreYouNo()
    {
        PanelAreYouSure.SetActive(false);
    }
    
    public void Back()
    {
        Loading.SetActive(true);
        ManagerBase<GameManager>.Instance.LoadLevel("Menu");
    }

	private void PanelReset ()
	{
		// ActiveIndex is set before the mission count and ActiveLevel are read, so they describe
		// the level being shown.
		ManagerBase<LevelManager>.Instance.ActiveIndex = Index;

		int count = 0;
		for (int i = 0; i < CurrentLevel.MissionCount; i++) {
			if (ManagerBase<LevelManager>.Instance.IsAvaibleInside(i)) {
				count ++;
			}
		}
        LevelMoney.text = ManagerBase<LevelManager>.Instance.ActiveLevel.Price.ToString();
		
        ManagerBase<LevelManager>.Instance.ActiveIndex = Index;
        HighScoreScore.text = UserInterface.GetHighScore(CurrentLevel);
		
		// When some missions are unavailable, the shown progress is one less than the available
		// count. For example, with 3 of 5 available it shows "2/5", but with all 5 it shows "5/5".
		if (count != CurrentLevel.MissionCount) {
			MissionsNumber.text = (count - 1) + "/" + CurrentLevel.MissionCount;
		} else {
			MissionsNumber.text = count + "/" + CurrentLevel.MissionCount;
		}
		PanelImage.sprite = CurrentLevel.Image;
		LevelName.text = CurrentLevel.Name;

        // The first level is always shown as unlocked, whether or not it was bought.
        if (Index == 0 || LevelManager.IsBuyed(CurrentLevel))
        {
            LockImage.enabled = false;
            
            Buy.gameObject.SetActive(false);
            IconPerTime.gameObject.SetActive(false);
            LevelMoney.gameObject.SetActive(false);
        }else{
            LevelMoney.gameObject.SetActive(true);
            IconPerTime.gameObject.SetActive(true);
            LockImage.enabled = true;
            
            Buy.gameObject.SetActive(true);
        }
	}
}
