using UnityEngine;

/// <summary>
/// MusicManager - class that plays music in the loop
/// </summary>
public class MusicManager : MonoBehaviour {

    public AudioClip[] audioClipArray;
    private AudioSource audioSorce;

    private int counter;

	void Start ()
    {
        audioSorce = GetComponent<AudioSource>();
	}
	
	void Update ()
    {
        audioSorce.volume = PlayerPrefsManager.GetMusicVolume();
        
        if(!audioSorce.isPlaying)
        {
            audioSorce.PlayOneShot(audioClipArray[counter % 2]);
            counter++;
        }
	}
}
