/*
 * A coin that flies toward the top-left and credits gold when it reaches y = 6: 1000 from a chest,
 * the prize amount from a prize, otherwise 1. A coin with isStart set also spawns extra plain
 * coins, one every 0.1 s, numbering the economy level minus one. After crediting, it stays hidden
 * until the last coin it spawned is gone.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	public GameObject coinPrefab;

	private float amount;
	private int level;
	private int coinWealth;
	private bool fromPrize;
	private bool fromChest;
	private AudioSource audioSource;
	private Transform trackerTransform;
	public bool isStart;
	private float timer;
	private int coinsToSpawn;
	private GameObject currentCoin;
	private bool needDestroy;

	public void Start(){
		level = PlayerPrefsManager.GetLevel ("economy");
		audioSource = GetComponent<AudioSource> ();
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
		// Velocity equals the offset from the coin to (-3.85, 6); a coin at (0, 0) starts with
		// velocity (-3.85, 6).
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (-3.85f, 6f) - new Vector2(transform.position.x, transform.position.y);
		trackerTransform = GameObject.Find ("Currency Tracker").GetComponent <Transform> ();
		coinWealth = level;
		// With economy level 3, a starting coin spawns 2 more coins.
		coinsToSpawn = coinWealth - 1;
	}

	private void Update()	{
		if (transform.position.y >= 6) {
			if(fromChest) {
				CurrencyTracker.AddGold(1000);
			} else if (fromPrize) {
				CurrencyTracker.AddGold(amount);
			} else {
				CurrencyTracker.AddGold(1);
			}
			// While its most recently spawned coin still exists, the coin is only deactivated;
			// needDestroy finishes the removal once that coin is gone.
			if(currentCoin == null)	{
				DestroyObject (gameObject);
			} else {
				gameObject.SetActive(false);
				needDestroy = true;
			}
		}
		if (isStart && coinsToSpawn > 0 && !fromChest && !fromPrize) {
			timer += Time.deltaTime;
			if (timer >= 0.1) {
				coinsToSpawn--;
				timer = 0;
				currentCoin = Instantiate (coinPrefab, new Vector3 (-1.5f, 2f), Quaternion.identity, trackerTransform);
				// Spawned coins clear isStart so that they don't spawn coins of their own.
				currentCoin.GetComponent<Coin> ().isStart = false;
			}
		}
		if (needDestroy) {
			if(currentCoin == null)	{
				DestroyObject (gameObject);
			}
		}
	}

	public void FromChest(){
		fromChest = true;
	}

	public void FromPrize(float amount){
		fromPrize = true;
		this.amount = amount;
	}
}
