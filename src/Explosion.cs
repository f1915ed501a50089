/*
 * Plays its audio clip once at the stored sound volume when it starts, and removes its object when
 * SelfDestroy is called.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	public GameObject[] cannonArray;
	public Animator animatorCaptain;

	private Animator animator;
	private AudioSource audioSource;

	void Start(){
		animator = GetComponent<Animator> ();
		audioSource = GetComponent<AudioSource> ();
		audioSource.PlayOneShot (audioSource.clip,PlayerPrefsManager.GetSoundVolume ());
	}

	public void SelfDestroy(){
		Destroy (gameObject);
	}

	public void CannonSalvo(){
		
	}
}
