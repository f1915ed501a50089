/*
 * A weapon that deals power level × 10 damage to the current monster on each Attack, then plays
 * its clip and logs the amount. The damage is recomputed every frame from the stored "power"
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Minigun : MonoBehaviour {

	public Button buyButton;
	public DPSManager dpsManager;

	private int level;
	private int dps;
	AudioSource audioSource;

	void Start()	{
		audioSource = GetComponent<AudioSource> ();
	}

	void Update()	{
		level = PlayerPrefsManager.GetLevel ("power");
		// Power level 7 gives 70 damage per Attack.
		dps = level * 10;
	}

	public void Attack()	{
		Spawner.currentMonster.GetComponent<Monster> ().DealDamage (dps);
		audioSource.PlayOneShot (audioSource.clip, PlayerPrefsManager.GetSoundVolume ());
		Debug.Log (gameObject.name + " dealt " + dps);
	}
}
