/*
 * Pressing Escape either loads BackLevel at once or opens a confirmation dialog made from the
 * CreateQuestion prefab. The dialog's first child holds two buttons and a text label. Its second
 * child is hidden at first and is shown only while the back level loads. Because instantiated is
 * checked before spawning, only one dialog can exist at a time, and the cancel button destroys it
 * so that Escape can open another.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class BackTo : MonoBehaviour
{
    public string Key;
    public GameObject CreateQuestion;
    public string BackLevel;
    public bool ExitGame;
    public bool IsNotAnswerable;
    GameObject instantiated;
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The direct load happens only when ExitGame is false and IsNotAnswerable is true, and
            // it skips the dialog entirely.
            if (!ExitGame && IsNotAnswerable)
            {
                Application.LoadLevel(BackLevel);
                return;
            }

            if (instantiated != null)
                return;
            instantiated = Instantiate(CreateQuestion, Vector3.zero, Quaternion.identity) as GameObject;
            instantiated.transform.GetChild(1).gameObject.SetActive(false);

            instantiated.transform.GetChild(0).transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
            {
                if (instantiated != null)
                {
                    Destroy(instantiated);
                }
            });
            instantiated.transform.GetChild(0).transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
            {

                if (ExitGame)
                    Application.Quit();
                else
                {
                    instantiated.transform.GetChild(0).gameObject.SetActive(false);
                    instantiated.transform.GetChild(1).gameObject.SetActive(true);
                    Application.LoadLevel(BackLevel);
                }
            });
            // The label shows the string the language manager's indexer returns for Key.
            instantiated.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = ManagerBase<LanguageManager>.Instance[Key];
        }
    }
}
