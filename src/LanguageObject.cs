/*
 * Keeps a UI Text in the current language. At Start, and again on every OnLanguageChanged event,
 * it reads the string for key Text and the current font from the language manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageObject : MonoBehaviour
{
    public string Text;

    /// <summary>
    /// In the editor, the object is renamed to its key whenever the inspector value changes.
    /// </summary>
    void OnValidate()
    {
        gameObject.name = Text;
    }
    void Start()
    {

        GetComponent<Text>().text = ManagerBase<LanguageManager>.Instance[Text];
        GetComponent<Text>().font = ManagerBase<LanguageManager>.Instance.CurrentFont;
        // The subscription makes later language switches update this Text without a reload.
        ManagerBase<LanguageManager>.Instance.OnLanguageChanged+=Instance_OnLanguageChanged;
    }
	void Instance_OnLanguageChanged()
    {
        GetComponent<Text>().text= ManagerBase<LanguageManager>.Instance[Text];
          GetComponent<Text>().font=ManagerBase<LanguageManager>.Instance.CurrentFont;
    }
}
