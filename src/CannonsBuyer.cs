/*
 * Shop row for the cannons upgrade. Every frame it reads the stored "power" and "cannons" levels
 * and the current diamonds, then refreshes the texts and shows the lock panel while power is too
 * low. Buying is enabled only when the player can afford it, has enough power and is below level
 * 5. Buy spends the fixed diamond price and stores the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class CannonsBuyer : MonoBehaviour {

	public Text label;
	public Text panelText;
	public Text nextLevel;
	public Text currentLevel;
	public Button buyButton;
	public GameObject panel;
	public AudioSource audioSource;

	private int level;
	private int powerLevel;
	private int buyPrice = 15;
	private int neededLevel;
	private bool enoughLevel;
	private bool enoughDiamonds;

	void OnEnable()	{
		Update ();
	}

	void Update()	{
		powerLevel = PlayerPrefsManager.GetLevel ("power");
		level = PlayerPrefsManager.GetLevel ("cannons");
		// The power needed rises by 30 per cannon level: at cannon level 2 the next purchase needs
		// power 90.
		neededLevel = 30 * (level + 1);
		enoughLevel = powerLevel >= neededLevel;
		enoughDiamonds = CurrencyTracker.currentDiamonds >= buyPrice;

		label.text = Translator.cannons[Translator.Language];
		currentLevel.text = level.ToString ();
		// At level 4 this shows 5; at level 5 it still shows 5, the same cap that disables buying
		// below.
		if (level < 5) {
			nextLevel.text = (level + 1).ToString ();
		} else {
			nextLevel.text = "5";
		}
		
		panel.SetActive (!enoughLevel);
		panelText.text = string.Format(Translator.levelUnlock [Translator.Language], neededLevel);

		buyButton.interactable = enoughDiamonds && enoughLevel && level < 5;
	}

	public void Buy()	{
		CurrencyTracker.UseDiamonds (buyPrice);
		PlayerPrefsManager.SetLevel ("cannons", level + 1);
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
	}
}
