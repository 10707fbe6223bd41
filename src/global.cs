using System;
using UnityEngine;

public static class @global
{
	public static bool greeActive;
	public static bool SKIP_TESTING_OPTIONS = false;

	public static void DebugLog(string msg, int level)
	{
		Debug.Log(msg);
	}

	public static void SetAllPrefs(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static int GetHighestPrefInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static string GetLocationID(location locationType)
	{
		return locationType.ToString().ToLower();
	}

	/// How many levels of an item are owned: 0 below OWNED_LEVEL_0, 1 at OWNED_LEVEL_0, 2 after one upgrade.
	public static int GetUnlockLevelSlot(int level)
	{
		return Math.Max(0, level - (int)unlocklevel.OWNED_LEVEL_0 + 1);
	}

	public static void UnlockAll()
	{
		foreach(location locationType in Enum.GetValues(typeof(location)))
		{
			SetAllPrefs(GetLocationID(locationType) + "_progression", (int)locationProgression.COMPLETE);
		}
	}

	/// Default audio levels: effects at step 4 (0.45), music at step 8 (1).
	public static void SetInitialPlayerPrefs()
	{
		PlayerPrefs.SetFloat("Audio_SFX", .45f);
		PlayerPrefs.SetFloat("Audio_BGM", 1f);
	}
}
