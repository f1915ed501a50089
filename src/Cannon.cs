using UnityEngine;
using Assets.Utilities;
using System;

public class Cannon : MonoBehaviour {
    public float modifier;
    public string label;

    public AudioClip[] russianClip;
    public AudioClip[] englishClip;

    int level;
    float currentDPS;
    AudioSource audioSource;

    /// <summary>
    /// -1 means no damage has been computed yet, so the first Attack computes it.
    /// </summary>
    int minigunDamageLevel = -1;
    int minigunDamage1Level = -1;
    int mortairDamageLevel = -1;
    int mortairDamage1Level = -1;

    float minigunDamage;
    float minigunDamage1;
    float mortairDamage;
    float mortairDamage1;

    void Start() {
        audioSource = GetComponent<AudioSource>();
    }

    void Update() {
        // Attack uses the level read on the last frame; before the first Update it is 0.
        level = PlayerPrefsManager.GetLevel(label);
    }

    public void Attack() {
        switch (label) {
            case "minigun1":
                if (level != minigunDamageLevel) {
                    minigunDamage = NumberHelper.GetMinigunDamage(1, level);
                }
                minigunDamageLevel = level;
                currentDPS = minigunDamage;
                break;
            case "minigun2":
                if (level != minigunDamage1Level) {
                    minigunDamage1 = NumberHelper.GetMinigunDamage(2, level);
                }
                minigunDamage1Level = level;
                currentDPS = minigunDamage1;
                break;
            case "mortair1":
                if (level != mortairDamageLevel) {
                    mortairDamage = NumberHelper.GetMortairDamage(1, level);
                }
                mortairDamageLevel = level;
                currentDPS = mortairDamage;
                break;
            case "mortair2":
                if (level != mortairDamage1Level) {
                    mortairDamage1 = NumberHelper.GetMortairDamage(2, level);
                }
                mortairDamage1Level = level;
                currentDPS = mortairDamage1;
                break;
            // An unknown label keeps the previous currentDPS, which starts at 0.
            default:
                break;
        }

        if (Spawner.currentMonster != null) {
            Spawner.currentMonster.GetComponent<Monster>().DealDamage(currentDPS);
        }

        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    public void Die() {
        // The order must match Translator.Language: 0 picks English clips, 1 picks Russian.
        AudioClip[][] allAudios = { englishClip, russianClip };
        // The integer Random.Range excludes its upper bound, so any clip can be chosen; an empty
        // array makes this throw.
        Spawner.instance.audioSource.PlayOneShot(allAudios[Translator.Language][UnityEngine.Random.Range(0, allAudios[Translator.Language].Length)], PlayerPrefsManager.GetSoundVolume());
        PlayerPrefsManager.SetUnlockTime(label, System.DateTime.Now.AddDays(1));
        Destroy(this.gameObject);
    }
}
