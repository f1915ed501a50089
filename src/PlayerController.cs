/*
 * Handles the player's tap attack. Update tracks the current monster's name, sound volume, tap
 * damage from the power level and whether the Triple Salvo boost is active; DealDamage then spends
 * one tap on Spawner's current monster. A hit spawns an explosion near the target, triggers its
 * hit animation, applies damage and restarts a cannon chosen at random. The static instance
 * exposes this component and its damage field to other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Utilities;
using System;

public class PlayerController : MonoBehaviour
{
    public Button button;

    public GameObject explosion;

    public GameObject damageDealer;
    private int level;
    private bool damageModified;

    private int _cacheLevel = -1;

    private AudioSource audioSource;
    public float damage;

    public GameObject helpImage;

    public Text monsterName;

    public GameObject diamondPrefabs;

    public GameObject[] cannons;
    int lastCannon;

    public static PlayerController instance;
    // Use this for initialization
    void Start()
    {
        instance = this;

        // The help image shows until SkipHelp stores 1 under the same key.
        if (PlayerPrefs.GetInt("helpImage", 0) == 0)
        {
            helpImage.SetActive(true);
        }

        audioSource = GetComponent<AudioSource>();
    }

    public void ShowHelp()
    {
        helpImage.SetActive(true);
    }

    public void SkipHelp()
    {
        helpImage.SetActive(false);
        PlayerPrefs.SetInt("helpImage", 1);
    }



    // Update is called once per frame
    void Update()
    {
        if (Spawner.currentMonster != null)
        {
            // Strips the suffix Unity appends to the names of instantiated copies.
            monsterName.text = Spawner.currentMonster.name.Replace("(Clone)", string.Empty);
        }


        audioSource.volume = PlayerPrefsManager.GetSoundVolume();


        level = PlayerPrefsManager.GetLevel("power");
		
        // Recomputes only when the power level changes; damage is half of GetDamage, so 0.5 at
        // level 1 and 5.45 at level 10.
        if (level != _cacheLevel)
        {
            damage = NumberHelper.GetDamage(level)/2f;
        }

        _cacheLevel = level;

        // The boost counts as active while its stored unlock time lies in the future.
        damageModified = PlayerPrefsManager.GetUnlockTime("Triple Salvo Active") > System.DateTime.Now;


		// The tap button is disabled while a barrel clone exists.
		if (GameObject.Find ("Barrel(Clone)")) {
			button.interactable = false;
		} else {
			button.interactable = true;
		}
    }

    public void DealDamage()
    {
        // Acts only on a single touch, or on any call in the Windows editor.
        if (Input.touchCount == 1 || Application.platform == RuntimePlatform.WindowsEditor)
        {
            GameObject monster = Spawner.currentMonster;

            if (level != _cacheLevel)
            {
                damage = NumberHelper.GetDamage(level) / 2f;
            }

            _cacheLevel = level;

            float dealtDamage = damage;
            if (damageModified)
            {
                int salvoLevel = PlayerPrefsManager.GetLevel("Triple Salvo");
                // Boosted taps triple damage and compound 1.5 per Triple Salvo level: base 0.5 at
                // salvo level 2 gives 1.5 × 1.5 = 2.25.
                dealtDamage = NumberHelper.GetSkillDamage(3f * damage, salvoLevel, 1.5f);
            }

            if (monster)
            {
                Vector3 targetPos;
                if (monster.name.StartsWith("Seagull"))
                {
                    // Seagulls are targeted at a named child transform instead of the root; both
                    // cases add a random offset of up to 1 unit on x and y.
                    targetPos = monster.transform.Find("тело").position + Vector3.right * UnityEngine.Random.Range(-1f, 1f) + Vector3.up * UnityEngine.Random.Range(-1f, 1f);
                }
                else
                {
                    targetPos = monster.transform.position + Vector3.right * UnityEngine.Random.Range(-1f, 1f) + Vector3.up * UnityEngine.Random.Range(-1f, 1f);
                }
                Instantiate(explosion, targetPos, Quaternion.identity, damageDealer.transform);
                monster.GetComponent<Animator>().SetTrigger("isAttacked");
                monster.GetComponent<Monster>().DealDamage(dealtDamage);

					int currentCannon = 0;

					// Redraws while the index equals lastCannon; currentCannon starts at 0, so
					// when lastCannon is not 0 the loop is skipped and cannon 0 fires.
					while (currentCannon == lastCannon) {
						currentCannon = UnityEngine.Random.Range(0, cannons.Length);
					}

					lastCannon = currentCannon;

                    // Disabling then enabling makes the cannon run its enable-time behaviour
                    // again.
                    cannons[currentCannon].SetActive(false);
                    cannons[currentCannon].SetActive(true);

                	Magic.instance.Tap();
            }

            Debug.Log("Dealt: " + dealtDamage);
                
        }

    }
}
