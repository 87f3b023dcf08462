/*
 * When FirstOpen is false, builds one icon button per language in the current pack inside the
 * "Panel" grid. Picking a button sets that language and reveals the "Next" button, which loads its
 * LevelLoader's level. When FirstOpen is true, the screen loads "Menu" instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageScene : MonoBehaviour
{
    public GameObject ButtonObject;
    GameObject _panelObject;
    GameObject _nextObject;
    void Start()
    {
        if (!UserInterface.FirstOpen)
        {
            _nextObject = GameObject.Find("Next");
            // Next stays hidden until a language has been picked.
            _nextObject.SetActive(false);
            LanguagePack pack = ManagerBase<LanguageManager>.Instance.CurrentPack;
            _panelObject = GameObject.Find("Panel");
            // Integer division makes each cell a sixth of the screen, so 1920x1080 gives 320x180
            // cells.
            _panelObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(Screen.width / 6, Screen.height / 6);
            // Without a pack, no buttons are built and Next stays hidden.
            if (pack == null || _panelObject == null) return;
            for (int i = 0; i < pack.Languages.Count; i++)
            {
                GameObject instantiate = Instantiate(ButtonObject, Vector3.zero, Quaternion.identity) as GameObject;
                Image image = instantiate.GetComponent<Image>();
                // The button's object name holds the language name, which ButtonOnClicked passes
                // to LanguageManager.Set.
                instantiate.gameObject.name = pack.Languages[i].Name;
                instantiate.transform.SetParent(_panelObject.transform, false);
                Button button = instantiate.GetComponent<Button>();
                image.sprite = pack.Languages[i].Icon.ToSprite();
                button.GetComponent<Button>().onClick.AddListener(() =>
                {
                    ButtonOnClicked(button);
                    // Listeners are cleared first, so repeated picks leave a single Load handler
                    // on Next.
                    _nextObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    _nextObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        _nextObject.GetComponent<LevelLoader>().Load();
                    });
                    _nextObject.SetActive(true);
                });
            }
        }
        else
        {
            ManagerBase<GameManager>.Instance.LoadLevel("Menu");
        }
    }
    public void ButtonOnClicked(Button button)
    {
        // Selects the language by the name stored on the clicked button's object.
        ManagerBase<LanguageManager>.Instance.Set(button.gameObject.name);
    }
}
