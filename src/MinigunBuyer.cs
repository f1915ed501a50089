/*
 * Shop row for the minigun numbered by index. Texts refresh every frame, while the price,
 * ownership and button states are recomputed only when the stored level or the current gold
 * changes. Buy marks the gun as owned at level 1 and Upgrade adds one level; both pay the price
 * cached at the last refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Utilities;

public class MinigunBuyer : MonoBehaviour {

	public Text weaponaryText;
	public Text label;
	public Text levelText;
	public Text panelText;
	public Text priceText;
	public Button buyButton;
	public Button upgradeButton;
	public GameObject panel;
	public GameObject buyButtonObject;
	public GameObject upgradeButtonObject;
	public AudioSource audioSource;
	public int index;
	public int neededLevel;

	private int level;
	private int powerLevel;
	private float price;
	private bool isBought;
	private bool enoughLevel;
	private bool enoughCoins;

    private int _cacheLevel = -1;
    private float _cacheCoins = -1f;

	void OnEnable()	{
		Update ();
	}
	
	void Update(){
		powerLevel = PlayerPrefsManager.GetLevel ("power");
		level = PlayerPrefsManager.GetLevel ("minigun" + index);
        weaponaryText.text = Translator.weaponary[Translator.Language];
		label.text = string.Format(Translator.minigun[Translator.Language], index);
		levelText.text = string.Format(Translator.CurrentLevel(Translator.Language), level);
		panelText.text = string.Format(Translator.levelUnlock [Translator.Language], neededLevel);

        // Price texts etc.
        if (level == _cacheLevel && _cacheCoins == CurrencyTracker.currentGold) return;
        _cacheLevel = level;
        _cacheCoins = CurrencyTracker.currentGold;
        // The price is for the current level; the level change after a Buy or Upgrade triggers a
        // new price on the next frame.
        SIPrefixInfo priceInformation = SIPrefix.GetInfo(NumberHelper.GetMinigunPrice(index, level));
        price = priceInformation.ToFloat();
        isBought = PlayerPrefsManager.IsBought ("minigun" + index);
		enoughLevel = (powerLevel >= neededLevel);
		enoughCoins = CurrencyTracker.CheckGold (price);

		// Neither button checks enoughLevel; only the panel reflects the power requirement.
		upgradeButton.interactable = enoughCoins && isBought;
		buyButton.interactable = enoughCoins && !isBought;
		panel.SetActive (!enoughLevel);
		upgradeButtonObject.SetActive (isBought);
		buyButtonObject.SetActive (!isBought);
		priceText.text = priceInformation.AmountWithPrefix;
	}

	public void Buy()	{
		// Buy sets level 1 directly rather than adding to the stored level.
		CurrencyTracker.UseGold (price);
		PlayerPrefsManager.SetBoughtState ("minigun" + index, 1);
		PlayerPrefsManager.SetLevel ("minigun" + index, 1);
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
	}

	public void Upgrade()	{
        CurrencyTracker.UseGold (price);
		PlayerPrefsManager.SetLevel ("minigun" + index, level + 1);
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
	}
}
