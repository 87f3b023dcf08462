/*
 * Holds the GamePack loaded in Initialize, exposes its tuning values, and loads scenes after
 * spawning the pack's loading prefab.
 */
using UnityEngine;

public class GameManager : ManagerBase<GameManager>
{
    public GamePack Game;

    public float AreaDistance { get { return Game.AreaDistance; } }
    public float HardLevel { get { return Game.HardLevel; } }
    public float EasyLevel { get { return Game.EasyLevel; } }
    public float NormalLevel { get { return Game.NormalLevel; } }

    public override void Initialize()
    {
        base.Initialize();
        Game = Resources.LoadAll<GamePack>("GamePack")[0];
    }

    private string loadLevel;
    public void LoadLevel(string levelName)
    {
        Debug.Log("Yüklemeye çalışacağı bölüm : " + levelName);
        GameObject g = Instantiate(Game.Loading, Vector3.zero, Quaternion.identity) as GameObject;
        g.name = "GamePackLoadObject";
        loadLevel = levelName;
        // Invoke looks up Invoker by name after 0.1 seconds and only then reads loadLevel, so a
        // second LoadLevel call inside that window changes which scene loads.
        Invoke("Invoker", 0.1f);
    }

    public void Invoker()
    {
        Application.LoadLevel(loadLevel);
    }

    public void NextLevel()
    {
        // Pre-increments the shared mission index before unlocking it; e.g. level City at index 2
        // unlocks 3 and loads scene City_3.
        ManagerBase<LevelManager>.Instance.SetAvaible(++LevelManager.CurrentInsideIndex);
        LoadLevel(ManagerBase<LevelManager>.Instance.ActiveLevel.Name + "_" + LevelManager.CurrentInsideIndex);
    }

    public float StarFallSpeed { get { return Game.StarFallSpeed; } }
    public float PointScore { get { return Game.PointScore; } }
}
