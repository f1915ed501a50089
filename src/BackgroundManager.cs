using UnityEngine;

/// <summary>
/// BackgroundManager - class that shows the battle background; the index is kept in PlayerPrefs
/// </summary>
public class BackgroundManager : MonoBehaviour {

    const string BACKGROUND_KEY = "background_index";

    public Sprite[] backgrounds;

    void Start()
    {
        ChangeBackground(0);
    }

    /// <summary>
    /// Moves the given number of backgrounds on, wrapping round: 0 shows the current one again
    /// </summary>
    public void ChangeBackground(int step)
    {
        int index = (PlayerPrefs.GetInt(BACKGROUND_KEY, 0) + step) % backgrounds.Length;
        PlayerPrefs.SetInt(BACKGROUND_KEY, index);
        GetComponent<SpriteRenderer>().sprite = backgrounds[index];
    }
}
