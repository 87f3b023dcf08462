/*
 * Main menu switcher that toggles between the menu and options panels, applies the saved quality
 * level on start and loads the level-select scene.
 */
using UnityEngine;

public class PanelController : MonoBehaviour
{

	public GameObject Options;

	public GameObject Menu;

	public GameObject Loading;

	public void OpenSettings()
	{
		Menu.SetActive (false);
		Options.SetActive (true);
	}

	public void CloseSettings()
	{
		Options.SetActive (false);
		Menu.SetActive (true);
	}

    public void LoadScene()
    {
        ManagerBase<GameManager>.Instance.LoadLevel("LevelSelect");
    }

	void Start()
	{
		QualitySettings.SetQualityLevel (UserInterface.QualityLevel);
		// Options starts hidden, so the menu is the first panel seen.
		Options.SetActive (false);
    }

    public void AdsLoad()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norrarel.parkdrift");
    }
}
