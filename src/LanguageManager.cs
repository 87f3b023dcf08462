/*
 * Wraps the LanguagePack loaded in Initialize, exposing word lookup by key, the font for the
 * current language and switching between languages. Subscribers to OnLanguageChanged are notified
 * once in Start and again whenever Set actually changes the current language. Next and Previous
 * both go through Set.
 */
using UnityEngine;

public class LanguageManager : ManagerBase<LanguageManager>
{
    public delegate void LanguageEventHandler();
    public event LanguageEventHandler OnLanguageChanged;
    public Font DefaultFont;

    [HideInInspector]
    public LanguagePack CurrentPack { get; private set; }

    public override void Initialize()
    {
        base.Initialize();
        CurrentPack = Resources.LoadAll<LanguagePack>("LanguagePack")[0];
    }

    void Start()
    {
        if (OnLanguageChanged != null)
        {
            OnLanguageChanged();
        }
        gameObject.name = "LanguageManager";
    }

    public string this[string word]
    {
        get
        {
            return CurrentPack[word];
        }
    }

    public Font CurrentFont
    {
        get
        {
            Language l = CurrentPack.GetCurrentLanguage();
            return l.FontIsOverrided ? l.OverrideFont : DefaultFont;
        }
    }

    public void Set(string name)
    {
        // Setting the same name again raises no event.
        if (CurrentPack.CurrentLanguage != name)
        {
            CurrentPack.CurrentLanguage = name;
            if (OnLanguageChanged != null)
            {
                OnLanguageChanged();
            }
        }
    }

    public void Next()
    {
        int index = CurrentPack.Languages.IndexOf(CurrentPack.GetCurrentLanguage());
        index++;
        // Wraps around: with three languages, index 2 becomes 3 and resets to 0. If the current
        // language isn't in the list, IndexOf gives -1 and Next picks index 0.
        if (index >= CurrentPack.Languages.Count) index = 0;
        Set(CurrentPack.Languages[index].Name);
    }

    public void Previous()
    {
        int index = CurrentPack.Languages.IndexOf(CurrentPack.GetCurrentLanguage());
        index--;
        // From index 0, this moves to the last language.
        if (index < 0) index = CurrentPack.Languages.Count - 1;
        Set(CurrentPack.Languages[index].Name);
    }
}
