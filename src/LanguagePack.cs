/*
 * Translates a key word by position: its index in Words picks the entry at the same index of the
 * Language whose Name equals CurrentLanguage. That language is read from PlayerPrefs on first use,
 * defaulting from the system language, then cached and saved again whenever it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LanguagePack : ScriptableObject
{
    public List<string> Words = new List<string>();
    public List<Language> Languages = new List<Language>();
    private string _CurrentLanguage = string.Empty;

    public string this[string Word]
    {
        get
        {
            // Lookup is positional, so every Language must keep its entries in the same order as
            // Words.
            int indeks = Words.IndexOf(Word);

            if (indeks == -1)
            {
                return string.Empty;
            }
            else
            {
                return GetCurrentLanguage()[indeks];
            }
        }
    }

    public Language GetCurrentLanguage()
    {
        return Languages.FirstOrDefault(t => t.Name == CurrentLanguage);
    }

    public string CurrentLanguage
    {
        get
        {
            if (string.IsNullOrEmpty(_CurrentLanguage))
            {
                var LanguageDefinition = "en";

                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Turkish:
                        LanguageDefinition = "tr";
                        break;
                }

                // A saved choice overrides the system default, e.g. Turkish system with saved "en"
                // yields "en".
                _CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage", LanguageDefinition);
            }

            return _CurrentLanguage;
        }
        set
        {
            _CurrentLanguage = value;
            PlayerPrefs.SetString("CurrentLanguage", value);
        }
    }
}
