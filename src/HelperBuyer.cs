/*
 * Shop row for one helper, keyed by the label string. Every frame it reads the power level and the
 * helper's level, bought flag and unlock time from stored prefs, then sets the panel and buttons.
 * The gold price is recomputed only when the level changes. Gold buying needs enough power, enough
 * gold and a passed unlock time, while the diamond offer is for the first purchase only. A first
 * purchase with either currency marks the helper as bought, moves the gold button and instantiates
 * the helper under the helpers transform.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Assets.Utilities;

public class HelperBuyer : MonoBehaviour {

	public Text helpersText;
	public int levelNeeded;
	public int initialPrice;
	public int diamondPrice;
	public float modifier;
	public string label;
	public Text levelText;
	public Text panelText;
	public Text goldPriceText;
	public Text[] buyTexts;
	public Text goldBuyText;
	public Button goldBuyButton;
	public Button diamondBuyButton;
	public Transform helpers;
	public GameObject panel;
	public GameObject helper;

	private int level;
	private float goldPrice;
	private int powerLevel;
	private bool isBought;
	private bool enoughGold;
	private bool enoughLevel;
	private bool enoughDiamonds;
	private DateTime unlockTime;
	private AudioSource audioSource;

    private SIPrefixInfo siPrefixInfo;
    /// <summary>
    /// Holds the level the cached price belongs to; -1 makes the first Update compute a price as
    /// long as stored levels are not negative.
    /// </summary>
    private int _cacheLevel = -1;

	void Start () {
		audioSource = GetComponent<AudioSource> ();
		if (PlayerPrefsManager.IsBought (label)) {
			// A helper that was already bought gets its gold button moved to x = 250 at start, the
			// same move a first purchase makes.
			goldBuyButton.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (250, 0);
		}
	}

	void OnEnable()	{
		Update ();
	}

	void Update()	{
		powerLevel = PlayerPrefsManager.GetLevel ("power");
		level = PlayerPrefsManager.GetLevel (label);
        if (level != _cacheLevel)
        {
            // The price is for the next level: at level 4, the price for level 5 is shown and
            // charged.
            siPrefixInfo = SIPrefix.GetInfo(NumberHelper.GetHelperPrice(Helper.GetInt(label), level + 1));
        }
        _cacheLevel = level;

		isBought = PlayerPrefsManager.IsBought (label);
		unlockTime = PlayerPrefsManager.GetUnlockTime (label);
		// goldPrice comes from the cached prefix info, so the amount charged matches the price
		// text shown.
		goldPrice = siPrefixInfo.ToFloat();
		enoughGold = CurrencyTracker.CheckGold (goldPrice);
		enoughDiamonds = CurrencyTracker.currentDiamonds >= diamondPrice;
		enoughLevel = (powerLevel >= levelNeeded);

		// The panel state set here is replaced below, where a pending unlock time also shows the
		// panel.
		panel.SetActive (!enoughLevel);
		panelText.text = string.Format(Translator.levelUnlock[Translator.Language], levelNeeded);

		goldBuyButton.interactable = (enoughLevel && enoughGold && DateTime.Now >= unlockTime);
		// The diamond offer is for the first purchase only, and needs the diamonds.
		diamondBuyButton.interactable = (enoughDiamonds && !isBought);

		panel.SetActive (!enoughLevel || DateTime.Now < unlockTime);
		// Once power suffices, a panel that is still showing because of the unlock time gets this
		// fixed text instead of the level requirement.
		if (DateTime.Now < unlockTime && enoughLevel) {
			panelText.text = "R.I.P";
		}
		
		goldPriceText.text = siPrefixInfo.AmountWithPrefix;
		levelText.text = string.Format(Translator.CurrentLevel(Translator.Language), level);
		if (label == "rody") {
			helpersText.text = Translator.helpers [Translator.Language];
		}
		if (isBought) goldBuyText.text = Translator.upgrade [Translator.Language];
		else goldBuyText.text = Translator.buy [Translator.Language];
	}

	public void Buy()	{
		// Buy doesn't check gold itself; the gold button is enabled only when enoughGold,
		// enoughLevel and the unlock time allow it.
		CurrencyTracker.UseGold (goldPrice);
		PlayerPrefsManager.SetLevel (label, level + 1);
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
		// The bought flag is read before being set, so only the first gold purchase spawns a
		// helper; later purchases only raise the level.
		isBought = PlayerPrefsManager.IsBought (label);
		if (!isBought) {
			PlayerPrefsManager.SetBoughtState (label, 1);
			goldBuyButton.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (250, 0);
			Spawn ();
		}
	}

	public void BuyDiamonds()	{
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
		CurrencyTracker.UseDiamonds (diamondPrice);
		PlayerPrefsManager.SetBoughtState (label, 1);
		// A diamond purchase sets the level to 1 whatever the stored level was.
		PlayerPrefsManager.SetLevel (label, 1);
		goldBuyButton.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (250, 0);
		Spawn ();
	}

	public void Spawn()	{
		Instantiate (helper, helpers);
	}
}
