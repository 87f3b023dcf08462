/*
 * A serializable record of a level's name, scene name, price values, mission count and preview
 * Sprite.
 */
using UnityEngine;

[System.Serializable]
public class Level
{
    public string Name;
    public string SceneName;
    public int Price;
    public int PerPriceMoney;
    public int MissionCount;
    public Sprite Image;
}
