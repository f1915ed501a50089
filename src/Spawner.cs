/*
 * Runs the enemy sequence. It spawns one common monster at a time, spawns a barrel when the stored
 * counter reaches 10, and spawns timed mini, semi or super bosses; when a timed boss is cleared it
 * grants level rewards. All progress is kept in PlayerPrefs through PlayerPrefsManager, and Update
 * copies it into fields every frame, so the spawn methods work on values at most one frame old.
 * SpawnNext is the shared public entry point, and the boss timeout in Update also calls it. The
 * boss spawners set isTimedBoss, which both SpawnNext and Update check. Init widens the common
 * monster pool with boss prefabs whose names are stored under winBoss.
 */
using Assets.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Spawner : MonoBehaviour {

    /// <summary>
    /// Start reads the first 4 entries of cannonsLabels and the first 10 of helpersLabels, so the
    /// arrays need at least that many.
    /// </summary>
    public string[] cannonsLabels, helpersLabels;
    /// <summary>
    /// Static so other scripts can read them. Both mirror stored values and are refreshed from
    /// PlayerPrefs every Update. level is zero-based and is shown as level + 1.
    /// </summary>
    public static int level, monsterCounter;
    /// <summary>
    /// SpawnNext destroys this before spawning. SpawnBosses reads its Monster component right after
    /// a boss spawner has assigned it.
    /// </summary>
    public static GameObject currentMonster;
    public Text levelText;
    public Transform canvas;
    /// <summary>
    /// Mini and semi bosses always play index 0 of audioClips or engAudioClips, while the super
    /// boss picks a clip at random. The non-eng arrays play when Translator.Language is 1.
    /// </summary>
    public AudioClip[] winClip, engWinClip, audioClips, engAudioClips;
    public GameObject chest, bonus, barrel, misscelaneous;
    /// <summary>
    /// bossArray is indexed by the stored boss level. Init can also copy its prefabs into
    /// monsterArray.
    /// </summary>
    public GameObject[] monsterArray, bossArray;
    public AudioSource audioSource;
    public BackgroundManager bgManager;
    public MonsterHealthTracker mhTracker;

    /// <summary>
    /// Copies of stored levels, refreshed each Update. chestLevel and backgroundLevel are the
    /// monster levels at which the next chest or background change happens.
    /// </summary>
    int bossLevel, powerLevel, chestLevel, backgroundLevel;
    /// <summary>
    /// isTimedBoss is set for every timed boss kind; isSuperBoss only for the super boss, whose
    /// timeout destroys a cannon or helper and whose defeat drops a bonus.
    /// </summary>
    bool isTimedBoss, isSuperBoss;
    public static Spawner instance;

    private void Awake()
    {
        // Set in Awake so other scripts can reach the instance from their own Start.
        instance = this;
    }

    void Start () {
        // Init runs before the first spawn so that SpawnCommon already draws from the widened
        // pool.
        Init();
        // The started flag marks the first launch. On it, every stored key gets its starting value
        // and any cannon or helper objects in the scene are destroyed. Chest 25 and background 29
        // place the first chest at level 25 and the first background change at level 29.
        if (PlayerPrefs.GetInt("started", 0) == 0)
        {
            PlayerPrefs.SetInt("started", 1);
            
            PlayerPrefsManager.SetLevel("daily", -1);
            // A daily unlock time of now lets the check at the end of Start activate misscelaneous
            // on the first launch.
            PlayerPrefsManager.SetUnlockTime("daily", System.DateTime.Now);

            PlayerPrefsManager.SetLevel("boss", 0);
            PlayerPrefsManager.SetLevel("chest", 25);
            PlayerPrefsManager.SetLevel("background", 29);
            PlayerPrefsManager.SetLevel("monster", 0);
            PlayerPrefsManager.SetMonsterCounter(1);

            PlayerPrefsManager.SetLevel("power", 1);
            PlayerPrefsManager.SetLevel("economy", 1);
            PlayerPrefsManager.SetCurrencyAmount("diamonds", 0);
            PlayerPrefsManager.SetCurrencyAmount("gold", 0);

            //Skills
            PlayerPrefsManager.SetUnlockTime("Salvo Fire", System.DateTime.Now);
            PlayerPrefsManager.SetLevel("Salvo Fire", 0);
            PlayerPrefsManager.SetBoughtState("Salvo Fire", 0);

            PlayerPrefsManager.SetUnlockTime("Triple Salvo", System.DateTime.Now);
            PlayerPrefsManager.SetUnlockTime("Triple Salvo Active", System.DateTime.Now);
            PlayerPrefsManager.SetLevel("Triple Salvo", 0);
            PlayerPrefsManager.SetBoughtState("Triple Salvo", 0);

            PlayerPrefsManager.SetUnlockTime("Double Income", System.DateTime.Now);
            PlayerPrefsManager.SetUnlockTime("Double Income Active", System.DateTime.Now);
            PlayerPrefsManager.SetBoughtState("Double Income", 0);
            PlayerPrefsManager.SetLevel("Double Income", 0);

            PlayerPrefsManager.SetBoughtState("navalRam", 0);
            PlayerPrefsManager.SetUnlockTime("navalRam", System.DateTime.Now);
            PlayerPrefsManager.SetLevel("navalRam", 0);

            //Cannons
            for (int i = 0; i < 4; i++)
            {
                PlayerPrefsManager.SetLevel(cannonsLabels[i], 0);
                PlayerPrefsManager.SetBoughtState(cannonsLabels[i], 0);
                PlayerPrefsManager.SetUnlockTime(cannonsLabels[i], DateTime.Now);
            }
            //Helpers
            for (int i = 0; i < 10; i++)
            {
                PlayerPrefsManager.SetLevel(helpersLabels[i], 0);
                PlayerPrefsManager.SetBoughtState(helpersLabels[i], 0);
                PlayerPrefsManager.SetUnlockTime(helpersLabels[i], DateTime.Now);
            }

            PlayerPrefsManager.SetLevel("cannons", 0);
            for (int i = 1; i < 6; i++)
            {
                PlayerPrefsManager.SetUnlockTime(string.Format("cannon{0}", i), System.DateTime.Now);
            }

            foreach (GameObject tower in GameObject.FindGameObjectsWithTag("Cannon"))
            {
                DestroyObject(tower);
            }

            for (int i = 0; i < 10; i++)
            {
                PlayerPrefsManager.SetLevel(helpersLabels[i], 0);
                PlayerPrefsManager.SetBoughtState(helpersLabels[i], 0);
                PlayerPrefsManager.SetUnlockTime(helpersLabels[i], System.DateTime.Now);
            }

            foreach (GameObject helper in GameObject.FindGameObjectsWithTag("Helper"))
            {
                DestroyObject(helper);
            }
        }

        // Must be read before SpawnNext, which picks between a monster and the barrel by this
        // counter and gives the monster the health of this level.
        monsterCounter = PlayerPrefsManager.GetMonsterCounter();
        level = PlayerPrefsManager.GetLevel("monster");

        SpawnNext();

        // misscelaneous is shown only once the daily unlock time has passed, and this is checked
        // only here in Start.
        misscelaneous.SetActive(System.DateTime.Now > PlayerPrefsManager.GetUnlockTime("daily"));
    }

    void Update () {
        level = PlayerPrefsManager.GetLevel("monster");
        bossLevel = PlayerPrefsManager.GetLevel("boss");
        powerLevel = PlayerPrefsManager.GetLevel("power");
        chestLevel = PlayerPrefsManager.GetLevel("chest");
        backgroundLevel = PlayerPrefsManager.GetLevel("background");
        monsterCounter = PlayerPrefsManager.GetMonsterCounter();

        // Boss timeout: SpawnMini, SpawnSemi and SpawnBoss store a deadline 25 seconds ahead. Once
        // that passes while a timed boss is still flagged, the boss is replaced with no reward.
        if (isTimedBoss && System.DateTime.Now > PlayerPrefsManager.GetUnlockTime("boss"))
        {
            if (isSuperBoss)
            {
                // Integer Random.Range excludes the upper bound, so this is 0 or 1, an even chance
                // of losing a cannon or a helper.
                int cannonOrHelper = UnityEngine.Random.Range(0, 2);
                if (cannonOrHelper == 0)
                {
                    GameObject[] towers = GameObject.FindGameObjectsWithTag("Cannon");
                    if (towers.Length > 0)
                    {
                        var tower = towers[UnityEngine.Random.Range(0, towers.Length)];
                        // A tower is killed through its Cannon component if it has one, otherwise
                        // through MainCannon.
                        var cannon = tower.GetComponent<Cannon>();
                        var maincannon = tower.GetComponent<MainCannon>();
                        if (cannon) cannon.Die();
                        else if (maincannon)
                        {
                            maincannon.Die();
                        }
                    }
                }
                else
                {
                    GameObject[] helpers = GameObject.FindGameObjectsWithTag("Helper");
                    if (helpers.Length > 0)
                    {
                        var helper = helpers[UnityEngine.Random.Range(0, helpers.Length)].GetComponent<Helper>();
                        helper.Die();
                    }
                }
                isSuperBoss = false;
            }

            // The countdown object is found by its instance name, so its prefab must be named Boss
            // Timer.
            Destroy(GameObject.Find("Boss Timer(Clone)"));
            PlayerPrefsManager.SetMonsterCounter(1);
            // Keeps the field in step with the reset stored counter. For example, a counter of 10
            // becomes 1, so SpawnNext spawns a common monster instead of the barrel.
            monsterCounter -= 9;
            isTimedBoss = false;
            // isTimedBoss is cleared before this call, so SpawnNext skips the reward branch and
            // gives no level advance.
            SpawnNext();
        }

        levelText.text = (level + 1).ToString();
    }

    /// <summary>
    /// Replaces the current enemy. If a timed boss is still flagged, it is treated as beaten first:
    /// chest and background checks, a level advance, a counter reset to 1, a bonus for a super boss
    /// and a win clip. After that, the barrel spawns when the counter field is 10, and otherwise a
    /// common monster.
    /// </summary>
    public void SpawnNext()
    {
        if (currentMonster)
        {
            Destroy(currentMonster);
        }

        if (isTimedBoss)
        {
            // Both checks need an exact level match. For example, with chestLevel 25, a clear at
            // level 25 spawns a chest and moves the next one to 30–32.
            if (level == chestLevel) SpawnChest();

            if (level == backgroundLevel)
            {
                // The background changes every 30 levels: 29, 59, 89 and so on.
                PlayerPrefsManager.SetLevel("background", backgroundLevel + 30);
                bgManager.ChangeBackground(1);
            }
            
            Destroy(GameObject.Find("Boss Timer(Clone)"));
            // Advances the stored level directly; the level field catches up on the next Update.
            // The counter field is also not refreshed here, so the choice below uses the value
            // read in the last Update.
            PlayerPrefsManager.SetLevel("monster", PlayerPrefsManager.GetLevel("monster") + 1);
            PlayerPrefsManager.SetMonsterCounter(1);

            if (isSuperBoss) Instantiate(bonus, canvas);

            if (isTimedBoss)
            {
                if (Translator.Language == 1)
                {
                    audioSource.PlayOneShot(winClip[UnityEngine.Random.Range(0, winClip.Length)], PlayerPrefsManager.GetSoundVolume());
                }
                else
                {
                    audioSource.PlayOneShot(engWinClip[UnityEngine.Random.Range(0, engWinClip.Length)], PlayerPrefsManager.GetSoundVolume());
                }
            }

            isTimedBoss = false;
            isSuperBoss = false;
        }
        if (monsterCounter != 10)
        {
            SpawnCommon();
        }
        else Instantiate(barrel, canvas);
    }

    /// <summary>
    /// Spawns a random monsterArray prefab as a child of the spawner. Its health comes from
    /// NumberHelper.GetMobLive for the current level, and the same total goes to the health
    /// tracker.
    /// </summary>
    public void SpawnCommon()
    {
        var spawnMonster = Instantiate(monsterArray[UnityEngine.Random.Range(0, monsterArray.Length)]);
        spawnMonster.transform.parent = transform;
        float mobLive = NumberHelper.GetMobLive(level);
        spawnMonster.GetComponent<Monster>().health = mobLive;
        mhTracker.SetTotalHealth(mobLive);
        currentMonster = spawnMonster;
    }

    /// <summary>
    /// Mini and semi bosses reuse common monster prefabs. They differ only in their health formula
    /// and in the Monster flag that SpawnBosses sets afterwards.
    /// </summary>
    public void SpawnMini()
    {
        if (Translator.Language == 1)
        {
            audioSource.PlayOneShot(audioClips[0], PlayerPrefsManager.GetSoundVolume());
        }
        else
        {
            audioSource.PlayOneShot(engAudioClips[0], PlayerPrefsManager.GetSoundVolume());
        }
        var spawnMonster = Instantiate(monsterArray[UnityEngine.Random.Range(0, monsterArray.Length)]);
        spawnMonster.transform.parent = transform;
        float bossLive = NumberHelper.GetMiniBossLive(level);
        spawnMonster.GetComponent<Monster>().health = bossLive;
        mhTracker.SetTotalHealth(bossLive);
        currentMonster = spawnMonster;
        isTimedBoss = true;
        // The deadline is stored so that Update can compare it with the clock each frame.
        PlayerPrefsManager.SetUnlockTime("boss", System.DateTime.Now.AddSeconds(25));
        Debug.Log("Spawned Mini Boss");
    }

    public void SpawnSemi()
    {
        if (Translator.Language == 1)
        {
            audioSource.PlayOneShot(audioClips[0], PlayerPrefsManager.GetSoundVolume());
        }
        else
        {
            audioSource.PlayOneShot(engAudioClips[0], PlayerPrefsManager.GetSoundVolume());
        }
        var spawnMonster = Instantiate(monsterArray[UnityEngine.Random.Range(0, monsterArray.Length)]);
        spawnMonster.transform.parent = transform;
        float bossLive = NumberHelper.GetSemiBossLive(level);
        spawnMonster.GetComponent<Monster>().health = bossLive;
        mhTracker.SetTotalHealth(bossLive);
        currentMonster = spawnMonster;
        isTimedBoss = true;
        PlayerPrefsManager.SetUnlockTime("boss", System.DateTime.Now.AddSeconds(25));
        Debug.Log("Spawned Semi Boss");
    }

    public void SpawnBoss()
    {
        if (Translator.Language ==1)
        {
            audioSource.PlayOneShot(audioClips[UnityEngine.Random.Range(0,audioClips.Length)], PlayerPrefsManager.GetSoundVolume());
        }else
        {
            audioSource.PlayOneShot(engAudioClips[UnityEngine.Random.Range(0, engAudioClips.Length)], PlayerPrefsManager.GetSoundVolume());
        }
        // bossLevel selects the prefab, so the stored boss level must stay below bossArray.Length.
        var spawnMonster = Instantiate(bossArray[bossLevel], transform);
        float bossLive = NumberHelper.GetSuperBossLive(level);
        spawnMonster.GetComponent<Monster>().health = bossLive;
        mhTracker.SetTotalHealth(bossLive);
        currentMonster = spawnMonster;
        isTimedBoss = true;
        isSuperBoss = true;
        PlayerPrefsManager.SetUnlockTime("boss", System.DateTime.Now.AddSeconds(25));
        Debug.Log("Spawned Boss");
    }

    void SpawnChest()
    {
        // (-1)^1 or (-1)^2 gives an x of -6.2 or 6.2, the left or right side; y is a float between
        // -3 and 0.
        var xPosition = (float)(6.2 * Mathf.Pow(-1,UnityEngine.Random.Range(1, 3)));
        var yPosition = UnityEngine.Random.Range(-3f, 0f);
        Instantiate (chest, new Vector3 (xPosition, yPosition, 0), Quaternion.identity);
        // The next chest comes 5, 6 or 7 levels later, because integer Random.Range excludes 8.
        PlayerPrefsManager.SetLevel ("chest", chestLevel + UnityEngine.Random.Range (5, 8));
    }

	/// <summary>
	/// Levels ending in 9 give a semi boss, those ending in 99 a super boss, and all others a mini
	/// boss. For example, 42 is mini, 59 is semi and 199 is super with isFirst false; only level 99
	/// sets isFirst.
	/// </summary>
	public void SpawnBosses(){
		print (monsterCounter);
        if (level % 10 == 9)
        {
            if(level % 100 == 99)
            {
                SpawnBoss();
                // The flags are set after the spawn call because currentMonster is only assigned
                // inside it.
                currentMonster.GetComponent<Monster>().isSuperBoss = true;
                currentMonster.GetComponent<Monster>().isFirst = (level == 99);
            }else
            {
                SpawnSemi();
                currentMonster.GetComponent<Monster>().isSemiBoss = true;
            }
        }
        else
        {
            SpawnMini();
            currentMonster.GetComponent<Monster>().isMiniBoss = true;
        }
	}
    /// <summary>
    /// Appends to monsterArray every boss prefab whose name is stored under winBoss, so those
    /// bosses can appear as common monsters.
    /// </summary>
    private void Init()
    {
        string[] winBossNames = PlayerPrefsX.GetStringArray("winBoss");
        if(winBossNames.Length > 0)
        {
            var monsterPool = monsterArray.ToList();
            foreach(var bossName in winBossNames)
            {
                // Only names not already in the pool are added, so repeated Init calls add no
                // duplicates. A stored name with no matching boss prefab is skipped.
                if (monsterPool.All(o =>o.name != bossName))
                {
                    var win = bossArray.FirstOrDefault(o => o.name == bossName);
                    if (win != null)
                        monsterPool.Add(win);
                }
            }

            monsterArray = monsterPool.ToArray();
        }
    }

    /// <summary>
    /// Strips the (Clone) suffix Unity adds to instantiated objects, so the name matches a prefab.
    /// Remove followed by Add keeps each name once and moves it to the end. Init then adds the
    /// prefab to the pool immediately.
    /// </summary>
    public void UpdateWinBoss(string bossName)
    {
        bossName = bossName.Replace("(Clone)", string.Empty);
        var winBosses = PlayerPrefsX.GetStringArray("winBoss").ToList();
            winBosses.Remove(bossName);
            winBosses.Add(bossName);
        PlayerPrefsX.SetStringArray("winBoss", winBosses.ToArray());
        Init();
    }
}
