/*
 * Options screen logic. Quality arrows step the Unity quality level, hide at the ends, store the
 * level in UserInterface.QualityLevel and show its localized name. Three controller buttons act as
 * an exclusive choice: the picked one gets ButtonActiveSprite, the others get the sprite captured
 * at Start, and Controller is set to 1, 2 or 3. Language arrows defer to the language manager,
 * whose change event refreshes the quality text and the flag icon. Reset wipes stored prefs after
 * confirmation through DeletePanel.
 */
using UnityEngine;
using UnityEngine.UI;



public class OptionsScript : MonoBehaviour
{
	public Image LanguageIcon;

	public Sprite ButtonActiveSprite;

	/// <summary>
	/// Holds the normal button look. It is only set in Start, so ResetButton must not run earlier.
	/// </summary>
	Sprite ResetSprite;

	public Button AccelerationButton;

	public Button SteeringButton;

	public Button ButtonsButton;

	public GameObject MusicObject;

	public GameObject DeletePanel;
	public Text QualityText;

	public Image QualityRease;
	public Image QualityDuse;

	private void ResetButton ()
	{
		AccelerationButton.GetComponent<Image> ().sprite = ResetSprite;
		SteeringButton.GetComponent<Image> ().sprite = ResetSprite;
		ButtonsButton.GetComponent<Image> ().sprite = ResetSprite;
	}

	public void QualityIncrease ()
	{
		QualitySettings.IncreaseLevel ();
		QualityUpdate ();
	}

	public void QualityReduce ()
	{
		QualitySettings.DecreaseLevel ();
		QualityUpdate ();
	}

	private void QualityUpdate ()
	{
		// The decrease arrow hides at level 0 and the increase arrow hides at level 5.
		QualityDuse.enabled = !(QualitySettings.GetQualityLevel () == 0);
		QualityRease.enabled = !(QualitySettings.GetQualityLevel () == 5);
		UserInterface.QualityLevel = QualitySettings.GetQualityLevel ();
		// The quality level's Unity name is used as the lookup key for its translated label.
		QualityText.text = ManagerBase<LanguageManager>.Instance[QualitySettings.names[QualitySettings.GetQualityLevel()]];
	}

	void Start ()
	{
		QualityText.text = ManagerBase<LanguageManager>.Instance[QualitySettings.names[QualitySettings.GetQualityLevel()]];

		LanguageIcon.sprite = ManagerBase<LanguageManager>.Instance.CurrentPack.GetCurrentLanguage ().Icon.ToSprite ();

		// Captured before any highlight is applied, so it reflects the unselected sprite.
		ResetSprite = ButtonsButton.GetComponent<Image> ().sprite;
		ResetButton ();
		// Mapping: 1 is acceleration, 2 is buttons and 3 is steering. Any other value leaves all
		// three unhighlighted.
		switch (UserInterface.Controller) {
		case 1:
			AccelerationButton.GetComponent<Image> ().sprite = ButtonActiveSprite;
			break;
		case 2:
			ButtonsButton.GetComponent<Image> ().sprite = ButtonActiveSprite;
			break;
		case 3:
			SteeringButton.GetComponent<Image> ().sprite = ButtonActiveSprite;
			break;
		}
		ButtonsButton.onClick.AddListener (() => {
			ResetButton ();
			ButtonsButton.GetComponent<Image> ().sprite = ButtonActiveSprite;
			UserInterface.Controller = 2;
		});
		AccelerationButton.onClick.AddListener (() => {
			ResetButton ();
			AccelerationButton.GetComponent<Image> ().sprite = ButtonActiveSprite;
			UserInterface.Controller = 1;
		});
		SteeringButton.onClick.AddListener (() => {
			ResetButton ();
			SteeringButton.GetComponent<Image> ().sprite = ButtonActiveSprite;
			UserInterface.Controller = 3;
		});
		ManagerBase<LanguageManager>.Instance.OnLanguageChanged += new LanguageManager.LanguageEventHandler(Instance_OnLanguageChanged);
	}

    void Instance_OnLanguageChanged()
    {
        QualityText.text = ManagerBase<LanguageManager>.Instance[QualitySettings.names[QualitySettings.GetQualityLevel()]];
        // Only the icon is null-checked here; the text is updated unconditionally.
        if (LanguageIcon != null)
        {
            LanguageIcon.sprite = ManagerBase<LanguageManager>.Instance.CurrentPack.GetCurrentLanguage().Icon.ToSprite();
        }
    }

	public void PreviousLanguage()
	{
		ManagerBase<LanguageManager>.Instance.Previous();
	}

	public void NextLanguage()
	{
		ManagerBase<LanguageManager>.Instance.Next();
	}

    public void CreateDeletePanel()
    {
        DeletePanel.SetActive(true);
    }

    public void YesAll()
    {
        ResetAllSettings();
    }

    public void NoAll()
    {
        DeletePanel.SetActive(false);
    }

    public void ResetAllSettings()
    {
        PlayerPrefs.DeleteAll();
        // After every PlayerPrefs key is erased, the scene at build index 0 is loaded.
        Application.LoadLevel(0);
    }
}
