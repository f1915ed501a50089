/*
 * Keeps music playing by starting the next clip whenever the source stops. counter % 2 alternates
 * between clips 0 and 1. Applies the stored music volume every frame.
 */
using UnityEngine;

/// <summary>
/// MusicManager - class that plays music in the loop
/// </summary>
public class MusicManager : MonoBehaviour {

    public AudioClip[] audioClipArray;
    private AudioSource audioSource;

    private int counter;

	void Start ()
    {
        audioSource = GetComponent<AudioSource>();
	}
	
	void Update ()
    {
        audioSource.volume = PlayerPrefsManager.GetMusicVolume();
        
        if(!audioSource.isPlaying)
        {
            audioSource.PlayOneShot(audioClipArray[counter % 2]);
            counter++;
        }
	}
}
