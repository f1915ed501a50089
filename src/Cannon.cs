/*
 * Fires at whatever monster the spawner currently holds, using damage that depends on this
 * cannon's kind and its upgrade level. Update reads the level from saved preferences every frame.
 * Attack caches damage per weapon kind and recomputes it only when the level differs from the
 * cached one. Die plays a random voice line in the current language, stores an unlock time one day
 * ahead, and destroys the cannon.
 */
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
    /// Starting at -1 makes the first Attack compute damage unless the stored level is itself -1.
    /// </summary>
    int minigun1DamageLevel = -1;
    int minigun2DamageLevel = -1;
    int mortair1DamageLevel = -1;
    int mortair2DamageLevel = -1;

    float minigun1Damage;
    float minigun2Damage;
    float mortair1Damage;
    float mortair2Damage;

    void Start() {
        audioSource = GetComponent<AudioSource>();
    }

    void Update() {
        level = PlayerPrefsManager.GetLevel(label);
    }

    public void Attack() {
        // A label matching no case leaves currentDPS at its last value, 0 at first, and that value
        // is still dealt below.
        switch (label) {
            case "minigun1":
                if (level != minigun1DamageLevel) {
                    minigun1Damage = NumberHelper.GetMinigunDamage(1, level);
                }
                minigun1DamageLevel = level;
                currentDPS = minigun1Damage;
                break;
            case "minigun2":
                if (level != minigun2DamageLevel) {
                    minigun2Damage = NumberHelper.GetMinigunDamage(2, level);
                }
                minigun2DamageLevel = level;
                currentDPS = minigun2Damage;
                break;
            case "mortair1":
                if (level != mortair1DamageLevel) {
                    mortair1Damage = NumberHelper.GetMortairDamage(1, level);
                }
                mortair1DamageLevel = level;
                currentDPS = mortair1Damage;
                break;
            case "mortair2":
                if (level != mortair2DamageLevel) {
                    mortair2Damage = NumberHelper.GetMortairDamage(2, level);
                }
                mortair2DamageLevel = level;
                currentDPS = mortair2Damage;
                break;
            default:
                break;
        }

        if (Spawner.currentMonster != null) {
            Spawner.currentMonster.GetComponent<Monster>().DealDamage(currentDPS);
        }

        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    public void Die() {
        // Array order follows Translator.Language, so language 0 picks English clips and 1 picks
        // Russian.
        AudioClip[][] allAudios = { englishClip, russianClip };
        Spawner.instance.audioSource.PlayOneShot(allAudios[Translator.Language][UnityEngine.Random.Range(0, allAudios[Translator.Language].Length)], PlayerPrefsManager.GetSoundVolume());
        PlayerPrefsManager.SetUnlockTime(label, System.DateTime.Now.AddDays(1));
        Destroy(this.gameObject);
    }
}
