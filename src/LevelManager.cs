/*
 * Tracks level purchases, the selected level and per-level mission progress, all stored in
 * PlayerPrefs under keys built from the level name. CurrentInsideIndex is a static mission index
 * shared with GameManager, which advances it. NextLevel records stars for the current mission and
 * then either loads the next mission scene or returns to LevelSelect.
 */
using UnityEngine;

public class LevelManager : ManagerBase<LevelManager>
{
	[HideInInspector]
    public LevelPack LevelPack;

	public override void Initialize ()
	{
		base.Initialize();
        this.LevelPack = Resources.LoadAll<LevelPack>("LevelPack")[0];
        gameObject.name = "LevelManager";
	}

    public static int CurrentInsideIndex { get; set; }

    public int ActiveIndex
    {
        get { return PlayerPrefs.GetInt("Level_ActiveIndex", 0); }
        set { PlayerPrefs.SetInt("Level_ActiveIndex", value); }
    }

    public int AvaibleInside
    {
        get { return PlayerPrefs.GetInt("ActiveInside" + ActiveLevel.Name); }
    }

    public bool IsAvaibleInside(int inside)
    {
        // AvaibleInside defaults to 0 when nothing is stored, so mission 0 is always available.
        return inside <= AvaibleInside;
    }

    public void SetAvaible(int value)
    {
        // Only raises the unlocked mission, so replaying an earlier mission never locks later
        // ones.
        if (value>AvaibleInside)
        {
            PlayerPrefs.SetInt("ActiveInside" + ActiveLevel.Name, value);
        }
      
    }

    public Level ActiveLevel
    {
        get 
        {
            print("Aktif Level istenildi Index : " + ActiveIndex);
            return Get(ActiveIndex); 
        }
    }

    public Level Get(int n)
    {
        return LevelPack.Levels[n];
    }

    public static bool Buy(Level level)
    {
        if (UserInterface.Money >= level.Price)
        {
            UserInterface.Money -= level.Price;
            PlayerPrefs.SetInt("Level_"+level.Name, 1);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool IsBuyed(Level level)
    {
        if (PlayerPrefs.HasKey("Level_" + level.Name))
        {
            return true;
        }

        return false;
    }

    public static int Inside(int index)
    {
        // Returns the stars stored for this mission of the active level, or 0 if none are stored.
        return PlayerPrefs.GetInt("Level_" + ManagerBase<LevelManager>.Instance.ActiveLevel.Name + "_" + index, 0);
    }

    public static void InsideStar(int index, int value)
    {
        PlayerPrefs.SetInt("Level_" + ManagerBase<LevelManager>.Instance.ActiveLevel.Name + "_" + index, value);
    }

    public void NextLevel(int star)
    {
        print("CurrentInsideIndex " + CurrentInsideIndex);
        InsideStar(CurrentInsideIndex, star);
        // Example: MissionCount 5 with index 3 advances to mission 4; at index 4 it returns to
        // LevelSelect.
        if (ActiveLevel.MissionCount > CurrentInsideIndex + 1)
            ManagerBase<GameManager>.Instance.NextLevel();
        else
            ManagerBase<GameManager>.Instance.LoadLevel("LevelSelect");
    }
}
