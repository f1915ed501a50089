/*
 * Drives a 21-slot daily reward panel whose progress lives in PlayerPrefsManager under the "daily"
 * key. Update relabels the panel in the current language and enables only the slot after the
 * stored level, once the stored unlock time has passed. Each reward handler applies its effect,
 * then calls Next, which advances the level and locks the panel for a day.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Daily: MonoBehaviour {
    public Text reload1;
    public Text reload2;
    public Text respawn;
    public Button[] buttons;
    public GameObject[] masks;
    int index;
    int language;
    AudioSource audioSource;
    public Text dailyText;

    private void Start() {
        this.audioSource = GetComponent<AudioSource>();
    }

    private void OnEnable() {
        // Refreshes the panel on the frame it appears, before the next Update runs.
        Update();
    }

    private void Update() {
        dailyText.text = Translator.daily[Translator.Language];
        reload1.text = Translator.reload[Translator.Language];
        reload2.text = Translator.reload[Translator.Language];
        respawn.text = Translator.respawn[Translator.Language];

        index = PlayerPrefsManager.GetLevel("daily");
        // Assumes buttons and masks each hold at least 21 entries.
        for (int i = 0; i < 21; i++) {
            buttons[i].interactable = (i == index + 1 && DateTime.Now > PlayerPrefsManager.GetUnlockTime("daily"));
            // Slots up to and including the stored level are masked as already claimed.
            if (i <= index) {
                masks[i].SetActive(true);
            } else {
                masks[i].SetActive(false);
            }
        }
    }
    public void AddGold(int amount) {
        CurrencyTracker.AddGold(amount);
        Next();
    }
    public void AddDiamonds(int amount) {
        CurrencyTracker.AddDiamonds(amount);
        Next();
    }

    /// <summary>
    /// Sets the unlock times of these four keys to now, then advances.
    /// </summary>
    public void Relaod() {
        PlayerPrefsManager.SetUnlockTime("Salvo Fire", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("Triple Salvo", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("Double Income", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("navalRam", DateTime.Now);
        Next();
    }

    /// <summary>
    /// Sets the unlock times of these ten keys to now, then advances.
    /// </summary>
    public void Respawn() {
        PlayerPrefsManager.SetUnlockTime("rody", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("hugh", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("jack", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("ronnie", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("ocean", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("billy", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("hawk", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("matilda", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("joe", DateTime.Now);
        PlayerPrefsManager.SetUnlockTime("corsair", DateTime.Now);
        Next();
    }

    void Next() {
        audioSource.PlayOneShot(this.audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        int i = index + 1;
        // At level 19 the next value is 20, so it wraps to -1; slot 0 becomes the next claimable
        // one and all masks clear.
        if (i >= 20) {
            i = -1;
        }
        PlayerPrefsManager.SetLevel("daily", i);
        PlayerPrefsManager.SetUnlockTime("daily", DateTime.Now.AddDays(1));
    }
}
