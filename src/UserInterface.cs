/*
 * Static settings backed by PlayerPrefs, giving defaults for unset keys; changing Money raises
 * MoneyChanged so listeners can refresh.
 */
using UnityEngine;

public class UserInterface
{
	public delegate void UserInterfaceHandler();

	public static event UserInterfaceHandler MoneyChanged;

	public static int QualityLevel
	{
		get { return PlayerPrefs.GetInt("QualityLevel", 2); }
		set { PlayerPrefs.SetInt("QualityLevel", value); }
	}

	public static int Controller
	{
		get { return PlayerPrefs.GetInt("Controller", 0); }
		set { PlayerPrefs.SetInt("Controller", value); }
	}

	public static string GetHighScore(Level level)
	{
		// Each level gets its own key, so a level named Forest reads HIGH_Forest, defaulting to
		// "0".
		return PlayerPrefs.GetString("HIGH_" + level.Name, "0");
	}

	public static void SetHighScore(Level level, string value)
	{
		PlayerPrefs.SetString("HIGH_" + level.Name, value);
	}

	public static bool FirstOpen
	{
		get
		{
			// The first read creates the key and returns false; every later read returns true.
			if (PlayerPrefs.HasKey("FirstOpen"))
				return true;
			else
			{
				PlayerPrefs.SetInt("FirstOpen", 1);
				return false;
			}
		}
	}

	public static float Money
	{
		get { return PlayerPrefs.GetFloat("Money", 1000); }
		set
		{
			// Skipping an unchanged value avoids a write and an event nobody needs.
			if (Money == value)
				return;

			PlayerPrefs.SetFloat("Money", value);

			if (MoneyChanged != null)
				MoneyChanged();
		}
	}

	public static float MusicVolume
	{
		get { return PlayerPrefs.GetFloat("MusicVolume", 1); }
		set { PlayerPrefs.SetFloat("MusicVolume", value); }
	}

	public static float SoundVolume
	{
		get { return PlayerPrefs.GetFloat("SoundVolume", 1); }
		set { PlayerPrefs.SetFloat("SoundVolume", value); }
	}
}
