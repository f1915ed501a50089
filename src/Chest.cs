/*
 * A tappable chest that drifts toward the centre of the screen and stops once it is within 3.5
 * units of x = 0. Each tap opens it and spawns the first currency prefab under the "Currency
 * Tracker" object. Each tap also schedules the chest's destruction two seconds later.
 */
using UnityEngine;

public class Chest : MonoBehaviour {

	public Sprite openSprite;
	public AudioClip[] audioClips;
	public AudioClip[] engAudioClips;
	public GameObject[] currencyArray;

	private Transform trackerTransform;
	private AudioSource audioSource;
	private Rigidbody2D rigidbody2d;
	private int tapCount;

	void Start(){
		rigidbody2d = GetComponent<Rigidbody2D> ();
		// Velocity is -x/6, so the chest heads toward x = 0 from either side; from x = 6 it moves
		// left at 1 unit per second.
		rigidbody2d.velocity = new Vector2 (transform.position.x / -6, 0);
		trackerTransform = GameObject.Find ("Currency Tracker").GetComponent <Transform> ();
		audioSource = GetComponent<AudioSource> ();
	}

	void Update(){
		float xPosition = transform.position.x;
		// Inside the ±3.5 band the velocity is zeroed on every frame, so the chest stays still.
		if ((xPosition < 0 && xPosition >= -3.5f) || (xPosition > 0 && xPosition <= 3.5f)) {
			rigidbody2d.velocity = new Vector2 (0, 0);
		}
	}

	void OnMouseDown()	{
		if (tapCount == 0) {
			// The voice line plays on the first tap only: language 1 picks a random clip, and any
			// other language uses the first English clip.
			audioSource.PlayOneShot (Translator.Language == 1 ? audioClips [Random.Range (0, audioClips.Length)] : engAudioClips [0], PlayerPrefsManager.GetSoundVolume());
		}
		rigidbody2d.velocity = new Vector2 (0, 0);
		GetComponent<SpriteRenderer> ().sprite = openSprite;
		GameObject coin = Instantiate (currencyArray [0], transform.position, Quaternion.identity, trackerTransform);
		Coin coinComponent = coin.GetComponent<Coin> ();
		Diamond diamondComponent = coin.GetComponent<Diamond> ();
		if (coinComponent) {
			print("Coin");
			coinComponent.FromChest ();
		}
		if (diamondComponent) {
			// A diamond spawned here is worth 1 on taps 0, 10, 20 and so on, and 0 on other taps.
			diamondComponent.FromChest (tapCount % 10 == 0 ? 1 : 0);
		}
		tapCount++;
		// Every tap schedules another DestroySelf, so the chest is removed two seconds after the
		// first tap.
		Invoke ("DestroySelf", 2f);
	}

	void DestroySelf()	{
		Destroy (gameObject);
	}
}
