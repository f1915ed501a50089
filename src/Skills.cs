/*
 * Each physics step, polls stored purchase flags and cooldown end times for four skills. A skill's
 * button is enabled only when it is bought and its cooldown has passed, and its mask image is
 * filled with the fraction of cooldown still left. Each public skill method stores a new cooldown
 * end time, plays a clip picked by the current language and fires an animator trigger. Salvo Fire
 * also deals damage at once, while Triple Salvo and Double Income also store a level-based end
 * time under an "Active" key.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Utilities;

public class Skills : MonoBehaviour
{
    /// <summary>
    /// Full cooldown lengths in seconds (1200 s is 20 minutes, 3600 s is one hour), also used as
    /// the denominator of each mask's fill fraction.
    /// </summary>
    const int SALVO_FIRE_SECONDS = 1200;
    const int TRIPLE_SALVO_SECONDS = 1500;
    const int DOUBLE_INCOME_SECONDS = 3600;
    const int NAVAL_RAM_SECONDS = 1800;

    public Button navalRamButton;
    public Button salvoFireButton;
    public Button tripleSalvoButton;
    public Button doubleIncomeButton;

    public Image navalRamButtonMask;
    public Image salvoFireButtonMask;
    public Image tripleSalvoButtonMask;
    public Image doubleIncomeButtonMask;

    public Animator playerAnimator;

    public AudioClip[] salvoFire;
    public AudioClip[] tripleSalvo;
    public AudioClip[] doubleIncome;
    public AudioClip[] navalRam;
    public AudioSource audioSource;

    /// <summary>
    /// Recomputed from stored data on every FixedUpdate.
    /// </summary>
    private bool navalRamBought;
    private bool salvoFireBought;
    private bool tripleSalvoBought;
    private bool doubleIncomeBought;


    private bool navalRamUnlocked;
    private bool salvoFireUnlocked;
    private bool tripleSalvoUnlocked;
    private bool doubleIncomeUnlocked;






    void Start()
    {
    }

    void FixedUpdate()
    {
        // Read again on every step instead of cached, so purchases or cooldown changes stored
        // elsewhere show within one step.
        salvoFireBought = PlayerPrefsManager.IsBought("Salvo Fire");
        salvoFireUnlocked = (System.DateTime.Now >= PlayerPrefsManager.GetUnlockTime("Salvo Fire"));
        salvoFireButton.interactable = (salvoFireBought && salvoFireUnlocked);
        SetAmount(salvoFireButtonMask, "Salvo Fire", SALVO_FIRE_SECONDS, salvoFireUnlocked, salvoFireBought);

        tripleSalvoBought = PlayerPrefsManager.IsBought("Triple Salvo");
        tripleSalvoUnlocked = (System.DateTime.Now >= PlayerPrefsManager.GetUnlockTime("Triple Salvo"));
        tripleSalvoButton.interactable = (tripleSalvoBought && tripleSalvoUnlocked);
        SetAmount(tripleSalvoButtonMask, "Triple Salvo", TRIPLE_SALVO_SECONDS, tripleSalvoUnlocked, tripleSalvoBought);

        doubleIncomeBought = PlayerPrefsManager.IsBought("Double Income");
        doubleIncomeUnlocked = (System.DateTime.Now >= PlayerPrefsManager.GetUnlockTime("Double Income"));
        doubleIncomeButton.interactable = (doubleIncomeBought && doubleIncomeUnlocked);
        SetAmount(doubleIncomeButtonMask, "Double Income", DOUBLE_INCOME_SECONDS, doubleIncomeUnlocked, doubleIncomeBought);

        // The key "navalRam" must match the one NavalRam writes, or the button would never see its
        // cooldown.
        navalRamBought = PlayerPrefsManager.IsBought("navalRam");
        navalRamUnlocked = (System.DateTime.Now >= PlayerPrefsManager.GetUnlockTime("navalRam"));
        navalRamButton.interactable = (navalRamBought && navalRamUnlocked);
        SetAmount(navalRamButtonMask, "navalRam", NAVAL_RAM_SECONDS, navalRamUnlocked, navalRamBought);
    }

    /// <summary>
    /// Fill is remaining seconds over full cooldown, clamped to 0..1; e.g. 300 s left of 1200 gives
    /// 0.25. A skill that is not bought, or already unlocked, gets an empty mask.
    /// </summary>
    void SetAmount(Image mask, string skill, int seconds, bool unlocked, bool bought)
    {
        if (unlocked == false && bought == true)
        {
            // The clamp caps the fill at 1 if the stored end time lies further ahead than one full
            // cooldown.
            mask.fillAmount = Mathf.Clamp((float)((PlayerPrefsManager.GetUnlockTime(skill) - System.DateTime.Now).TotalSeconds / seconds), 0, 1);
        }
        else
        {
            mask.fillAmount = 0;
        }
    }

    public void SalvoFire()
    {
        int level = PlayerPrefsManager.GetLevel("Salvo Fire");

        // Base damage is five times the player's damage, scaled by skill level through
        // NumberHelper with factor 1.7.
        float damage = NumberHelper.GetSkillDamage(5 * PlayerController.instance.damage, level, 1.7f);
        // Needs Spawner to hold a current monster carrying a Monster component.
        Spawner.currentMonster.GetComponent<Monster>().DealDamage(damage);


        // Starts the cooldown; on the next step FixedUpdate disables the button.
        PlayerPrefsManager.SetUnlockTime("Salvo Fire", System.DateTime.Now.AddSeconds(SALVO_FIRE_SECONDS));
        // The clip is indexed by language, so each clip array needs one entry per language.
        audioSource.PlayOneShot(salvoFire[Translator.Language], PlayerPrefsManager.GetSoundVolume());
        playerAnimator.SetTrigger("useSalvoFire");
    }

    public void TripleSalvo()
    {
        int level = PlayerPrefsManager.GetLevel("Triple Salvo");

        PlayerPrefsManager.SetUnlockTime("Triple Salvo", System.DateTime.Now.AddSeconds(TRIPLE_SALVO_SECONDS));
        // Active time is 7 s at level 1 plus 3 s per extra level; level 3 gives 13 s.
        PlayerPrefsManager.SetUnlockTime("Triple Salvo Active", System.DateTime.Now.AddSeconds(7 + (level - 1) * 3));
        audioSource.PlayOneShot(tripleSalvo[Translator.Language], PlayerPrefsManager.GetSoundVolume());
        playerAnimator.SetTrigger("useTripleSalvo");
    }

    public void DoubleIncome()
    {
        int level = PlayerPrefsManager.GetLevel("Double Income");

        PlayerPrefsManager.SetUnlockTime("Double Income", System.DateTime.Now.AddSeconds(DOUBLE_INCOME_SECONDS));
        // Active time is 10 s at level 1 plus 5 s per extra level; level 2 gives 15 s.
        PlayerPrefsManager.SetUnlockTime("Double Income Active", System.DateTime.Now.AddSeconds(10 + (level - 1) * 5));

        audioSource.PlayOneShot(doubleIncome[Translator.Language], PlayerPrefsManager.GetSoundVolume());
        playerAnimator.SetTrigger("useDoubleIncome");
    }

    public void NavalRam()
    {
        // Only the cooldown is set here; no level or damage is used.
        PlayerPrefsManager.SetUnlockTime("navalRam", System.DateTime.Now.AddSeconds(NAVAL_RAM_SECONDS));

        audioSource.PlayOneShot(navalRam[Translator.Language], PlayerPrefsManager.GetSoundVolume());
        playerAnimator.SetTrigger("useNavalRam");
    }
}
