/*
 * Shop row for the mortar numbered by index. Labels, the level text and the unlock text refresh
 * every frame, while the price, ownership and buttons are recomputed only when the stored level or
 * the current gold changes. Buy marks the mortar as owned at level 1 and Upgrade adds one level;
 * both pay the cached price.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Utilities;

public class MortairBuyer : MonoBehaviour {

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
		level = PlayerPrefsManager.GetLevel ("mortair" + index);
		label.text = string.Format(Translator.mortair[Translator.Language], index);
		levelText.text = string.Format(Translator.CurrentLevel(Translator.Language), level);
		panelText.text = string.Format(Translator.levelUnlock[Translator.Language], neededLevel);
		
		// Price texts etc.
		if (level == _cacheLevel && _cacheCoins == CurrencyTracker.currentGold) return;
		_cacheLevel = level;
		_cacheCoins = CurrencyTracker.currentGold;
		// The price is for the current level, so at level 3 the level-3 price is charged for
		// reaching level 4.
		SIPrefixInfo priceInformation = SIPrefix.GetInfo(NumberHelper.GetMortairPrice(index, level));
		price = priceInformation.ToFloat();
		isBought = PlayerPrefsManager.IsBought ("mortair" + index);
		enoughLevel = (powerLevel >= neededLevel);
		enoughCoins = CurrencyTracker.CheckGold (price);

		// Only one of the two buttons is shown, depending on isBought, and neither checks
		// enoughLevel.
		upgradeButton.interactable = enoughCoins && isBought;
		buyButton.interactable = enoughCoins && !isBought;
		panel.SetActive (!enoughLevel);
		upgradeButtonObject.SetActive (isBought);
		buyButtonObject.SetActive (!isBought);
		priceText.text = priceInformation.AmountWithPrefix;
	}
	
	public void Buy()	{
		// Neither Buy nor Upgrade checks gold itself; the buttons are enabled only when
		// enoughCoins holds.
		CurrencyTracker.UseGold (price);
		PlayerPrefsManager.SetBoughtState ("mortair" + index, 1);
		PlayerPrefsManager.SetLevel ("mortair" + index, 1);
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
	}
	
	public void Upgrade()	{
		CurrencyTracker.UseGold (price);
		PlayerPrefsManager.SetLevel ("mortair" + index, level + 1);
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
	}
}
