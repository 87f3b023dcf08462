/*
 * A serializable language entry with a name, an icon, an optional font override and a word list
 * read by integer index.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class Language
{
    private static int SID;
    public int ID;
    public string Name = string.Empty;
    public Texture2D Icon;
    public string Show = string.Empty;
    public Font OverrideFont;
    public List<string> Words = new List<string>();
    public bool FontIsOverrided;

    public Language()
    {
        // Each new instance takes the next value of a shared static counter, so the first instance
        // gets 1.
        this.ID = Language.SID += 1;
    }
    public string this[int index]
    {
        // An index outside Words throws from the List.
        get { return this.Words[index]; }
    }
}
