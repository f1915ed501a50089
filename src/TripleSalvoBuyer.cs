/*
 * Runs the shop entry for the Triple Salvo skill, whose level PlayerController reads when a
 * boosted tap compounds damage. Update localizes labels each frame, and only when the level or
 * gold changes does it reprice, re-check gold and ownership, and choose whether the buy or upgrade
 * button is shown and clickable. Buy and Upgrade spend gold and store the level, which causes the
 * next refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Utilities;

public class TripleSalvoBuyer : MonoBehaviour 
{
    public Text label;

    public Text levelText;

    public Text panelText;

    private int level;
    private int powerLevel;
    private bool isBought;

    public Text priceText;
    public Text buyPriceText;

    private int buyPrice = 500000;
    private int neededLevel = 100;
    private float upgradePrice = 150000;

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
    /// -1 start values force the first Update to recompute for any non-negative level.
    /// </summary>
    private float _cacheCoins = -1;

    void OnEnable()
    {
        Update();
    }

    void Update()
    {


        powerLevel = PlayerPrefsManager.GetLevel("power");
        level = PlayerPrefsManager.GetLevel("Triple Salvo");


        label.text = Translator.tripleSalvo[Translator.Language];
        levelText.text = string.Format(Translator.CurrentLevel(Translator.Language), level);
        panelText.text = string.Format(Translator.levelUnlock[Translator.Language], neededLevel);

        if (level == _cacheLevel && _cacheCoins == CurrencyTracker.currentGold)
        {
            return;
        }

        _cacheLevel = level;

        _cacheCoins = CurrencyTracker.currentGold;

        // Price triples per level: 1,500,000 at level 1, 4,500,000 at level 2.
        upgradePrice = NumberHelper.GetPrice(buyPrice, level);

        priceText.text = SIPrefix.GetInfo(upgradePrice).AmountWithPrefix;
        buyPriceText.text = SIPrefix.GetInfo(buyPrice).AmountWithPrefix;


        isBought = PlayerPrefsManager.IsBought("Triple Salvo");


        enoughLevel = powerLevel >= neededLevel;
        enoughGold = CurrencyTracker.CheckGold(upgradePrice);

        enoughGoldToBuy = CurrencyTracker.CheckGold(buyPrice);

        upgradeButton.interactable = enoughGold && isBought;

        buyButton.interactable = enoughGoldToBuy && !isBought;

        // The panel stays visible until the power level reaches 100.
        panel.SetActive(!enoughLevel);

        upgradeButtonObject.SetActive(isBought);
        buyButtonObject.SetActive(!isBought);
	}


    public void Buy()
    {
        CurrencyTracker.UseGold(buyPrice);
        PlayerPrefsManager.SetBoughtState("Triple Salvo", 1);
        PlayerPrefsManager.SetLevel("Triple Salvo", 1);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    public void Upgrade()
    {
        // Spends the upgradePrice from the last Update; only the button's interactable flag
        // prevents buying without enough gold.
        CurrencyTracker.UseGold(upgradePrice);
        PlayerPrefsManager.SetLevel("Triple Salvo", level + 1);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }
}
