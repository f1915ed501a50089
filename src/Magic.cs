/*
 * Four magic attacks are gated by two counters kept in PlayerPrefs. The first is a per-spell tap
 * countdown under "magic" + index, which each Tap lowers by one. The second is a shared
 * "MagicCurrent" pool, which gains a point every 30 taps up to the economy level. UseMagic spends
 * the spell's price, resets its countdown, disables every button and damages the current monster
 * by a multiple of the player's damage. Update redraws the countdown fills and the pool gauge.
 */
using UnityEngine;
using UnityEngine.UI;

public class Magic : MonoBehaviour {

	public static Magic instance;

	public Animator magicAnimator;
	public Button[] magicButtons;
	public Image magicImage;
	public Image[] magicImages;

	private PlayerController playerController;
	private int level;
	private int magicCurrent;
	private Animator animator;
	/// <summary>
	/// Taps left until the next pool point; this is held in memory only, so it starts again at 30
	/// for each instance.
	/// </summary>
	private int tapsToMagicPoint = 30;

	void Awake(){
		animator = GetComponent<Animator> ();
		instance = this;
	}

	void Start () {
		playerController = FindObjectOfType<PlayerController> ();
	}

	// Update is called once per frame
	void Update () {
		level = PlayerPrefsManager.GetLevel ("economy");
		magicCurrent = PlayerPrefs.GetInt ("MagicCurrent", 1);
		for (int i = 0; i < magicButtons.Length; i++) {
			float current = PlayerPrefs.GetInt ("magic" + i, GetTaps(i));
			// Fill is 1 minus taps left over total: with 75 of 75 left the fill is 0, and with 0
			// or fewer left the fill is 1.
			magicImages [i].fillAmount = 1 - Mathf.Clamp(current / GetTaps(i), 0, 1);
			// A button is enabled while the captain animator is in "Capitan stay" or the spell's
			// fill is full.
			magicButtons[i].interactable = magicAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Capitan stay") || magicImages [i].fillAmount == 1;
		}
		magicImage.fillAmount = Mathf.Clamp ((float)magicCurrent / level, 0, 1);
	}

	public void UseMagic(int magic){
		int taps = PlayerPrefs.GetInt ("magic" + magic, GetTaps (magic));
		// The price is checked before the countdown, so lowCoin fires even for a spell that is not
		// ready.
		if (PlayerPrefs.GetInt ("MagicCurrent", 1) < GetPrice (magic)) {
			animator.SetTrigger ("lowCoin");
			return;
		}
		// A spell is usable only once its count is zero or below; Tap keeps decrementing past
		// zero.
		if(taps > 0){
			return;
		}
		// Without a current monster, nothing is spent and the countdown is not reset.
		if (Spawner.currentMonster) {
			PlayerPrefs.SetInt ("MagicCurrent", PlayerPrefs.GetInt ("MagicCurrent", 1) - GetPrice (magic)); 
			magicAnimator.SetTrigger ("magic" + magic);
			PlayerPrefs.SetInt ("magic" + magic, GetTaps (magic));
			for (int i = 0; i < magicButtons.Length; i++) {
				magicButtons [i].interactable = false;
			}
			// With damage 10, dpsRate is 25, spell 1 deals 50 and spell 3 deals 67.5.
			float dpsRate = playerController.damage * 2.5f;
			switch (magic){
				case 0: Spawner.currentMonster.GetComponent<Monster> ().DealDamage (dpsRate * 1.5f); break;
				case 1: Spawner.currentMonster.GetComponent<Monster> ().DealDamage (dpsRate * 2.0f); break;
				case 2: Spawner.currentMonster.GetComponent<Monster> ().DealDamage (dpsRate * 2.3f); break;
				case 3: Spawner.currentMonster.GetComponent<Monster> ().DealDamage (dpsRate * 2.7f); break;
			}
		}
	}

	public void Tap(){
		// The bound of 4 matches the four spells known to GetTaps, not magicButtons.Length.
		for (int i = 0; i < 4; i++) {
			int taps = PlayerPrefs.GetInt ("magic" + i, GetTaps (i));
			PlayerPrefs.SetInt ("magic" + i, --taps);
		}
		tapsToMagicPoint--;
		if (tapsToMagicPoint <= 0) {
			// The pool never rises above the economy level; a full pool still resets the tap
			// counter to 30.
			if (PlayerPrefs.GetInt ("MagicCurrent", 1) < PlayerPrefsManager.GetLevel("economy")) {
				PlayerPrefs.SetInt ("MagicCurrent", PlayerPrefs.GetInt ("MagicCurrent", 1) + 1);
			}
			tapsToMagicPoint = 30;
		}
	}

	private int GetTaps(int magic){
		switch (magic) {
			case 0: return 25;
			case 1: return 75;
			case 2: return 150;
			case 3: return 275;
		}
		return 0;
	}

	private int GetPrice(int magic){
		switch (magic) {
		case 0: return 10;
		case 1: return 25;
		case 2: return 35;
		case 3: return 50;
		}
		return 0;
	}
}
