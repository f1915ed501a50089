/*
 * Runs the shop entry for the salvo fire skill and also localizes the shared skills heading and
 * every upgrade and buy caption assigned to it. Update rewrites those texts each frame, then, only
 * when the skill level or gold has changed, reprices the upgrade, re-checks gold and ownership,
 * and shows either the buy or the upgrade button. Buy and Upgrade spend gold and write the level,
 * which drives the next refresh. There is no OnEnable hook, so texts update on the next Update.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Utilities;

public class SalvoFireBuyer : MonoBehaviour
{
    public Text label;

    public Text levelText;

    public Text panelText;

    public Text skillsText;

    public Text[] upgradeTexts;

    public Text[] buyTexts;

    private int level;
    private int powerLevel;
    private bool isBought;

    public Text priceText;
    public Text buyPriceText;

    private int buyPrice = 250000;
    private int neededLevel = 70;
    private float upgradePrice = 20000000;

    public Button buyButton;
    public Button upgradeButton;

    private bool enoughGold;
    private bool enoughLevel;
    private bool enoughGoldToBuy;

    public GameObject panel;

    public GameObject buyButtonObject;
    public GameObject upgradeButtonObject;

    public AudioSource audioSource;

    private int _cacheLevel = -1;
    /// <summary>
    /// -1 start values make the first Update recompute for any non-negative level.
    /// </summary>
    private float _cacheCoins = -1;

    void Update()
    {
        powerLevel = PlayerPrefsManager.GetLevel("power");
        level = PlayerPrefsManager.GetLevel("Salvo Fire");

        label.text = Translator.salvoFire[Translator.Language];
        panelText.text = string.Format(Translator.levelUnlock[Translator.Language], neededLevel);

        skillsText.text = Translator.skills[Translator.Language];
        // Covers every caption in the arrays, not just this entry's buttons.
        foreach (Text txt in upgradeTexts)
        {
            txt.text = Translator.upgrade[Translator.Language];
        }
        foreach (Text txt in buyTexts)
        {
            txt.text = Translator.buy[Translator.Language];
        }

        levelText.text = string.Format(Translator.CurrentLevel(Translator.Language), level);


        if (level == _cacheLevel && _cacheCoins == CurrencyTracker.currentGold)
        {
            return;
        }

        _cacheLevel = level;

        _cacheCoins = CurrencyTracker.currentGold;

        // Half of 500000 × 3^level equals buyPrice × 3^level: 750,000 at level 1, 2,250,000 at
        // level 2.
        upgradePrice = NumberHelper.GetPrice(500000, level) / 2;

        priceText.text = SIPrefix.GetInfo(upgradePrice).AmountWithPrefix;
        buyPriceText.text = SIPrefix.GetInfo(buyPrice).AmountWithPrefix;


        isBought = PlayerPrefsManager.IsBought("Salvo Fire");


        enoughLevel = powerLevel >= neededLevel;
        enoughGold = CurrencyTracker.CheckGold(upgradePrice);

        enoughGoldToBuy = CurrencyTracker.CheckGold(buyPrice);

        upgradeButton.interactable = enoughGold && isBought;

        buyButton.interactable = enoughGoldToBuy && !isBought;

        // The panel is shown until the power level reaches 70.
        panel.SetActive(!enoughLevel);

        upgradeButtonObject.SetActive(isBought);
        buyButtonObject.SetActive(!isBought);
    }

    public void Buy()
    {
        CurrencyTracker.UseGold(buyPrice);
        PlayerPrefsManager.SetBoughtState("Salvo Fire", 1);
        PlayerPrefsManager.SetLevel("Salvo Fire", 1);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    public void Upgrade()
    {
        // Charges the price from the last Update; only the button's interactable flag guards
        // against too little gold.
        CurrencyTracker.UseGold(upgradePrice);
        PlayerPrefsManager.SetLevel("Salvo Fire", level + 1);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }


}
