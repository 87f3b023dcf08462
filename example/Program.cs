using System;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part for the game's first scene, the language pick: builds the objects that
// LanguageScene looks up, picks a language (the first argument, else the first offered), clicks Next
// and steps frames until the Menu has loaded.
public static class Program
{
    public static void Main(string[] args)
    {
        GameObject next = new GameObject("Next");
        next.AddComponent<Button>();
        next.AddComponent<LevelLoader>().LevelName = "Menu";
        new GameObject("Panel").AddComponent<GridLayoutGroup>();
        GameObject buttonPrefab = new GameObject("LanguageButton");
        buttonPrefab.AddComponent<Image>();
        buttonPrefab.AddComponent<Button>();
        new GameObject("LanguageScene").AddComponent<LanguageScene>().ButtonObject = buttonPrefab;
        Host.Frame();

        Transform panel = GameObject.Find("Panel").transform;
        Button pick = null;
        for (int i = 0; i < panel.childCount; i++)
        {
            GameObject language = panel.GetChild(i).gameObject;
            Console.WriteLine("Language offered: " + language.name);
            if (pick == null || (args.Length > 0 && language.name == args[0]))
                pick = language.GetComponent<Button>();
        }
        pick.onClick.Invoke();
        next.GetComponent<Button>().onClick.Invoke();
        while (Application.loadedLevelName != "Menu")
            Host.Frame();

        Console.WriteLine("Loaded level: " + Application.loadedLevelName);
        foreach (string word in new[] { "Play", "Options", "Garage" })
            Console.WriteLine(word + ": " + ManagerBase<LanguageManager>.Instance[word]);
    }
}
