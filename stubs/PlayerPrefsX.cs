// Stand-in for PlayerPrefsX, a community script that keeps arrays in PlayerPrefs: a string array
// is kept as one string, its items joined by '|'.
using UnityEngine;

public static class PlayerPrefsX
{
    public static string[] GetStringArray(string key)
    {
        string value = PlayerPrefs.GetString(key);
        return value.Length == 0 ? new string[0] : value.Split('|');
    }

    public static bool SetStringArray(string key, string[] value)
    {
        PlayerPrefs.SetString(key, string.Join("|", value));
        return true;
    }
}
