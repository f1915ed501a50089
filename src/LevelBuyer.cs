using UnityEngine;
using UnityEngine.UI;
using Assets.Utilities;

/// <summary>
/// A row of the Levels tab: raises the "power" or the "economy" (magic) level for gold.
/// </summary>
public class LevelBuyer : MonoBehaviour {

	public string label;
	public Text nameText;
	public Text levelText;
	public Text priceText;
	public Button upgradeButton;
	public AudioSource audioSource;

	private int level;
	private float price;

	void OnEnable()	{
		Update ();
	}

	void Update()	{
		level = PlayerPrefsManager.GetLevel (label);
		nameText.text = label == "power" ? Translator.power [Translator.Language] : Translator.magicLevel [Translator.Language];
		levelText.text = string.Format (Translator.CurrentLevel (Translator.Language), level);
		// The charged price is the prefixed value shown in priceText.
		SIPrefixInfo priceInformation = SIPrefix.GetInfo (NumberHelper.GetPricePower (level + 1));
		price = priceInformation.ToFloat ();
		priceText.text = priceInformation.AmountWithPrefix;
		upgradeButton.interactable = CurrencyTracker.CheckGold (price);
	}

	public void Upgrade()	{
		CurrencyTracker.UseGold (price);
		PlayerPrefsManager.SetLevel (label, level + 1);
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
	}
}
