/*
 * Runs the shop entry for the naval ram skill, whose stored level Taran's attack reads. Update
 * localizes labels every frame, and only when the ram level or gold changes does it reprice,
 * re-check affordability against CurrencyTracker and ownership in PlayerPrefsManager, and pick
 * which of the buy or upgrade buttons is shown and clickable. Buy and Upgrade spend gold and write
 * the level, which triggers the next refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Utilities;

public class NavalRamBuyer : MonoBehaviour 
{
    public Text label;

    public Text levelText;

    public Text panelText;

    private int level;
    private int powerLevel;
    private bool isBought;

    public Text priceText;
    public Text buyPriceText;

    private int buyPrice = 4000000;
    private int neededLevel = 300;
    private float upgradePrice = 250000;

    public Button buyButton;
    public Button upgradeButton;

    private bool enoughGold;
    private bool enoughLevel;
    private bool enoughGoldToBuy;

    public GameObject panel;

    public GameObject buyButtonObject;
    public GameObject upgradeButtonObject;

    public AudioSource audioSource;

    /// <summary>
    /// -1 start values make the first Update recompute for any non-negative level.
    /// </summary>
    private int _cacheLevel = -1;
    private float _cacheCoins = -1;

    void OnEnable()
    {
        Update();
    }

    void Update()
    {

        powerLevel = PlayerPrefsManager.GetLevel("power");
        level = PlayerPrefsManager.GetLevel("navalRam");

        label.text = Translator.navalRam[Translator.Language];
        levelText.text = string.Format(Translator.CurrentLevel(Translator.Language), level);
        panelText.text = string.Format(Translator.levelUnlock[Translator.Language], neededLevel);

        if (level == _cacheLevel && _cacheCoins == CurrencyTracker.currentGold)
        {
            return;
        }

        _cacheLevel = level;

        _cacheCoins = CurrencyTracker.currentGold;

        // Price triples per level: 12,000,000 at level 1, 36,000,000 at level 2.
        upgradePrice = NumberHelper.GetPrice(buyPrice, level);

        priceText.text = SIPrefix.GetInfo(upgradePrice).AmountWithPrefix;
        buyPriceText.text = SIPrefix.GetInfo(buyPrice).AmountWithPrefix;


        isBought = PlayerPrefsManager.IsBought("navalRam");


        enoughLevel = powerLevel >= neededLevel;
        enoughGold = CurrencyTracker.CheckGold(upgradePrice);

        enoughGoldToBuy = CurrencyTracker.CheckGold(buyPrice);

        upgradeButton.interactable = enoughGold && isBought;

        buyButton.interactable = enoughGoldToBuy && !isBought;

        // Shows the panel until the power level reaches 300.
        panel.SetActive(!enoughLevel);

        upgradeButtonObject.SetActive(isBought);
        buyButtonObject.SetActive(!isBought);
    }

    public void Buy()
    {
        CurrencyTracker.UseGold(buyPrice);
        PlayerPrefsManager.SetBoughtState("navalRam", 1);
        PlayerPrefsManager.SetLevel("navalRam", 1);
        // Swaps the buttons at once rather than waiting for the next Update, which would also swap
        // them because the level has changed.
        upgradeButtonObject.SetActive(true);
        buyButtonObject.SetActive(false);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    public void Upgrade()
    {
        // Uses the upgradePrice from the last Update; the button's interactable flag is the only
        // gold check.
        CurrencyTracker.UseGold(upgradePrice);
        PlayerPrefsManager.SetLevel("navalRam", level + 1);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }
}
