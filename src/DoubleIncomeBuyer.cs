/*
 * Runs the shop entry for the double-income item: each frame it writes localized labels, and when
 * the item level or gold changes it reprices the upgrade, re-checks gold and ownership, and
 * switches the buy and upgrade buttons. The buttons call Buy and Upgrade, which spend gold and
 * store a new level, so the next Update sees a changed level and refreshes. Levels, ownership and
 * volume come from PlayerPrefsManager and gold from CurrencyTracker.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Utilities;

public class DoubleIncomeBuyer : MonoBehaviour 
{
    public Text label;

    public Text panelText;

    private int level;
    private int powerLevel;
    private bool isBought;

    public Text priceText;
    public Text buyPriceText;

    private int buyPrice = 3000000;
    private float upgradePrice = 100000000;
    private int neededLevel = 200;

    public Button buyButton;
    public Text levelText;

    public Button upgradeButton;

    private bool enoughGold;

    private bool enoughLevel;
    private bool enoughGoldToBuy;

    public GameObject panel;

    public GameObject upgradeButtonObject;
    public GameObject buyButtonObject;

    public AudioSource audioSource;

    /// <summary>
    /// Start at -1 so the first Update recomputes for any non-negative level; later the price work
    /// runs only when level or gold changes.
    /// </summary>
    private int _cacheLevel = -1;
    private float _cacheCoins = -1;

    void OnEnable()
    {
        // Fills texts and buttons as soon as the object is enabled.
        Update();
    }

    void Update()
    {


        powerLevel = PlayerPrefsManager.GetLevel("power");
        level = PlayerPrefsManager.GetLevel("Double Income");

        levelText.text = string.Format(Translator.CurrentLevel(Translator.Language), level);

        label.text = Translator.doubleIncome[Translator.Language];
        panelText.text = string.Format(Translator.levelUnlock[Translator.Language], neededLevel);

        if (level == _cacheLevel && _cacheCoins == CurrencyTracker.currentGold)
        {
            return;
        }

        _cacheLevel = level;

        _cacheCoins = CurrencyTracker.currentGold;


        // Triples per level from the buy price: 9,000,000 at level 1, 27,000,000 at level 2.
        upgradePrice = NumberHelper.GetPrice(buyPrice, level);

        priceText.text = SIPrefix.GetInfo(upgradePrice).AmountWithPrefix;
        buyPriceText.text = SIPrefix.GetInfo(buyPrice).AmountWithPrefix;


        enoughGold = CurrencyTracker.CheckGold(upgradePrice);


        isBought = PlayerPrefsManager.IsBought("Double Income");


        enoughLevel = powerLevel >= neededLevel;

        enoughGoldToBuy = CurrencyTracker.CheckGold(buyPrice);

        buyButton.interactable = enoughGoldToBuy && !isBought;


        upgradeButton.interactable = enoughGold && isBought;

        // The panel stays visible while the power level is below 200.
        panel.SetActive(!enoughLevel);

        upgradeButtonObject.SetActive(isBought);
        buyButtonObject.SetActive(!isBought);
    }

    public void Buy()
    {
        CurrencyTracker.UseGold(buyPrice);
        PlayerPrefsManager.SetBoughtState("Double Income", 1);
        PlayerPrefsManager.SetLevel("Double Income", 1);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    public void Upgrade()
    {
        // Charges the price the last Update computed for this level; neither method checks gold
        // itself and both rely on the buttons' interactable flags.
        CurrencyTracker.UseGold(upgradePrice);
        PlayerPrefsManager.SetLevel("Double Income", level + 1);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }
}
