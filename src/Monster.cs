/*
 * A monster that fires a random cannon child every 0.1 to 0.3 s and pays out once its health is 0
 * or below. The payout takes a coin value from the next monster index and scales it for boss type
 * and double income. It then spawns up to five coins, with the first carrying the whole value,
 * advances the boss and monster counters, spawns the death object and destroys itself. OnDestroy
 * lowers the counter for monsters removed while still alive.
 */
using UnityEngine;
using Assets.Utilities;

public class Monster : MonoBehaviour {

	public GameObject coin;
	public GameObject death;

	private Spawner spawner;
	private Transform trackerTransform;
	public bool isSuperBoss;
	public bool isSemiBoss;
	public bool isMiniBoss;
	public bool isFirst;
	public float health = 23f;
	private float timer = 0.3f;
	public Transform cannons;
	private int lastCannon;

	void Start () {
		spawner = FindObjectOfType<Spawner> ();
		trackerTransform = GameObject.Find ("Currency Tracker").GetComponent <Transform> ();
	}

	void Update()	{
		if (cannons != null) {
			timer -= Time.deltaTime;
			if(timer <= 0){
				int cannon = 0;
				// The loop rerolls until it picks a cannon other than the last one, when there is
				// more than one; with a single child it is skipped and cannon 0 fires.
				while (cannon == lastCannon && cannons.childCount > 1) {
					cannon = Random.Range (0, cannons.childCount);
				}
				lastCannon = cannon;
				// Deactivating then reactivating the child makes it fire again even if it was
				// already active.
				cannons.GetChild (cannon).gameObject.SetActive (false);
				cannons.GetChild (cannon).gameObject.SetActive (true);
				timer = Random.Range (0.1f, 0.3f);				
			}
		}
		if (health <= 0) {
			int mob = PlayerPrefsManager.GetLevel("monster") + 1;
			float coinsValue = NumberHelper.GetMonsterCoins (mob);
			if (isMiniBoss) {
				// The multipliers stack: mini boss ×4, semi boss ×10, super boss ×25; a base of 8
				// for a super boss with double income gives 400.
				coinsValue *= 4;
			}
			if (isSemiBoss) {
				coinsValue *= 10;
			}
			if (isSuperBoss) {
                Spawner.instance.UpdateWinBoss(name);
				int level = PlayerPrefsManager.GetLevel ("boss");
				// The boss level cycles from 0 up to 5, then wraps back to 0.
				if(level + 1 > 5){
					level = 0;
				} else {
					level ++;
				}
				PlayerPrefsManager.SetLevel ("boss", level);
			}
			if (isSuperBoss) {
				coinsValue *= 25;
				if (isFirst) {
					GameObject diamond = Instantiate (FindObjectOfType<PlayerController> ().diamondPrefabs, new Vector2 (-1.5f, 2f), Quaternion.identity, trackerTransform);
					diamond.GetComponent<Diamond> ().FromPrize (1);
				}
			}
			if (PlayerPrefsManager.GetUnlockTime ("Double Income Active") > System.DateTime.Now) {
				coinsValue *= 2;
			}
			
			// The coin count is the value clamped to 0..5 and rounded up by the loop: a value of
			// 3.2 spawns 4 coins, and any value above 5 spawns 5.
			for (int i = 0; i < Mathf.Clamp(coinsValue, 0, 5); i++) {
				Coin spawnCoin = Instantiate (coin, new Vector2 (-1.5f, 2f) + Random.insideUnitCircle * 2, Quaternion.identity, trackerTransform). GetComponent<Coin> ();
				spawnCoin.isStart = false;
				// Every coin gets a prize of 0, and the first is then set to the full value, so
				// the total is credited once.
				spawnCoin.FromPrize (0);
				if (i == 0) {
					spawnCoin.FromPrize (coinsValue);
				}
			}
			PlayerPrefsManager.SetMonsterCounter (PlayerPrefsManager.GetMonsterCounter () + 1);
			Instantiate (death, new Vector3 (-1.5f, 2f), Quaternion.identity);
			Destroy (gameObject);
		}
	}

	public void DealDamage(float damage){
		health -= damage;
	}

	private void OnDestroy()
	{
		if (health > 0) {
			// When a monster is removed while still alive, the counter drops by one but stays
			// within 1..10.
			PlayerPrefsManager.SetMonsterCounter (Mathf.Clamp(PlayerPrefsManager.GetMonsterCounter() - 1, 1, 10));
		}
	}
}
