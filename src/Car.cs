/*
 * A serializable car record whose fixed stats come from the inspector, while its bought upgrade
 * amounts are kept in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class Car
{
    public float DriftExtra
    {
        get
        {
            // Stored under Name followed by "ExtraDrift" with a default of 0, so cars that share a
            // Name share this value.
            return PlayerPrefs.GetFloat(Name+"ExtraDrift", 0);
        }
        set
        {
            PlayerPrefs.SetFloat(Name+"ExtraDrift", value);
        }
    }
    public float SpeedExtra
    {
        get
        {
            // Uses the same scheme with the key suffix "ExtraSpeed".
            return PlayerPrefs.GetFloat(Name+"ExtraSpeed", 0);
        }
        set
        {
            PlayerPrefs.SetFloat(Name+"ExtraSpeed", value);
        }
    }
    public int ID;
    public string Name;
    public float Drift;
    public float Speed;
    public int Price;
    public GameObject GaragePrefab;
    public GameObject GamePrefab;

    public Car()
    {
        Name = string.Empty;
        Drift = 0f;
        Speed = 0f;
        Price = 0;
    }
}
