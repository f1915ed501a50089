/*
 * Lets a helper damage the current monster with a value that is recomputed only when this helper's
 * stored level changes. Update checks the stored level every frame and calls NumberHelper only
 * when it differs from the cached one. Die plays a voice clip and sets an unlock time one day
 * ahead. It then leaves a gravestone named after the label under the "Helpers" object, hides the
 * sprite and destroys itself after 2.5 seconds.
 */
using System;
using Assets.Utilities;
using UnityEngine;

public class Helper : MonoBehaviour
{
    public float modifier;
    public string label;
    public AudioClip[] russianClip;
    public AudioClip[] englishClip;
    public GameObject gravestone;
    private int level;
    private float currentDPS;
    private AudioSource audioSource;
    /// <summary>
    /// Starts at -1 so the first Update computes currentDPS, unless the stored level is itself -1.
    /// </summary>
    private int _cacheLevel = -1;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        level = PlayerPrefsManager.GetLevel(label);
        if (level == _cacheLevel) return;
        _cacheLevel = level;
        currentDPS = NumberHelper.GetHelperDamage(GetInt(label), level);
    }

    public void Attack()
    {
        GameObject monster = Spawner.currentMonster;
        if (monster)
        {
            monster.GetComponent<Monster>().DealDamage(currentDPS);
        }
        // The attack sound plays even when no monster is present.
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    public void Die()
    {
        // Language 1 picks the Russian clips; any other value picks the English ones.
        if (Translator.Language == 1)
        {
            audioSource.PlayOneShot(russianClip[UnityEngine.Random.Range(0, russianClip.Length)], PlayerPrefsManager.GetSoundVolume());
        }
        else
        {
            audioSource.PlayOneShot(englishClip[UnityEngine.Random.Range(0, englishClip.Length)], PlayerPrefsManager.GetSoundVolume());
        }
        PlayerPrefsManager.SetUnlockTime(label, DateTime.Now.AddDays(1));
        GameObject newGravestone = Instantiate(gravestone, new Vector3(transform.position.x, transform.position.y), Quaternion.identity, GameObject.Find("Helpers").GetComponent<Transform>());
        newGravestone.name = label;
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (sr != null)
            sr.enabled = false;
        Destroy(gameObject, 2.5f);
    }

    /// <summary>
    /// Maps a known label to an index from 1 to 10 for GetHelperDamage; an unknown or null label
    /// returns 0.
    /// </summary>
    public static int GetInt(string label)
    {
        switch (label)
        {
            case "rody":
                return 1;
            case "hugh":
                return 2;
            case "jack":
                return 3;
            case "ronnie":
                return 4;
            case "ocean":
                return 5;
            case "billy":
                return 6;
            case "hawk":
                return 7;
            case "matilda":
                return 8;
            case "joe":
                return 9;
            case "corsair":
                return 10;
        }
        return 0;
    }
}
