/*
 * Static wrappers around PlayerPrefs. Per-item keys join a name and a suffix: SetLevel("cannons",
 * 3) stores 3 under "cannons_level", and currency uses keys such as "gold_amount".
 */
using System;
using UnityEngine;
using System.Globalization;

/// <summary>
/// PlayerPrefsManager - class that declares our player's preferences
/// </summary>
public class PlayerPrefsManager : MonoBehaviour {

	const string SOUND_KEY = "sound";
	const string MUSIC_KEY = "music";
    const string LANGUAGE_KEY = "language";
	const string MONSTER_COUNTER_KEY = "monster_counter";
	const string LEVEL_KEY = "_level";
	const string CURRENCY_KEY = "_amount";
	const string IS_BOUGHT_KEY = "_is_bought";
	const string UNLOCK_TIME_KEY = "_unlock_time";
	const string DPS_KEY = "_DPS";    

	public static void SetSoundVolume(float volume)
	{
		PlayerPrefs.SetFloat(SOUND_KEY, volume);
	}

	public static float GetSoundVolume()
	{
		// Volumes default to 1 (full) when never saved.
		return PlayerPrefs.GetFloat(SOUND_KEY, 1);
	}

	public static void SetMusicVolume(float volume)
	{
		PlayerPrefs.SetFloat(MUSIC_KEY, volume);
	}

	public static float GetMusicVolume()
	{
		return PlayerPrefs.GetFloat(MUSIC_KEY, 1);
	}

	public static void SetMonsterCounter(int count)
	{
		PlayerPrefs.SetInt(MONSTER_COUNTER_KEY, count);
	}

	public static int GetMonsterCounter()
	{
		return PlayerPrefs.GetInt(MONSTER_COUNTER_KEY, 0);
	}

	public static void SetLevel(string name, int level)
	{
		PlayerPrefs.SetInt(name + LEVEL_KEY, level);
	}

	public static int GetLevel(string name)
	{
		// No default is passed, so an unsaved level reads as PlayerPrefs' default of 0.
		return PlayerPrefs.GetInt(name + LEVEL_KEY);
	}

	public static void SetCurrencyAmount(string name, float amount)
	{
		PlayerPrefs.SetFloat(name + CURRENCY_KEY, amount);
	}

	public static float GetCurrencyAmount(string name)
	{
		return PlayerPrefs.GetFloat(name + CURRENCY_KEY, 0);
	}

	public static void SetBoughtState(string name, int state)
	{
		PlayerPrefs.SetInt(name + IS_BOUGHT_KEY, state);
	}

	public static bool IsBought(string name)
	{
		// Only a stored value of exactly 1 counts as bought. Any other integer, or no entry,
		// returns false.
		if(PlayerPrefs.GetInt(name + IS_BOUGHT_KEY, 0) == 1)
		{
			return true;
		}

		return false;
	}

	public static void SetUnlockTime(string name, DateTime unlockTime)
	{
		// Saving and parsing with the invariant culture keeps the round trip independent of the
		// device's locale settings.
		PlayerPrefs.SetString(name + UNLOCK_TIME_KEY, unlockTime.ToString(CultureInfo.InvariantCulture));
	}

	public static DateTime GetUnlockTime(string name)
	{
		return Convert.ToDateTime(PlayerPrefs.GetString(name + UNLOCK_TIME_KEY), CultureInfo.InvariantCulture);
	}

    public static void SetLanguage(int language)
    {
        // Updates Translator.Language at once, so texts switch on their next Update. GetLanguage
        // only reads the stored value.
        Translator.Language = language;
        PlayerPrefs.SetInt(LANGUAGE_KEY, language);
    }

    public static int GetLanguage()
    {
        return PlayerPrefs.GetInt(LANGUAGE_KEY, 0);
    }
}
