/*
 * Deals a fixed 80 damage to the current monster on Attack. Die plays a voice clip, stores an
 * unlock time one day ahead, and replaces the cannon with a trap named after the label under the
 * "Cannons" object.
 */
using UnityEngine;

public class MainCannon : MonoBehaviour {
    public string label;
    public AudioClip[] russianClip;
    public AudioClip[] englishClip;
    public GameObject trap;
    AudioSource audioSource;
    int language;

    // Use this for initialization
    void Start() {
        audioSource = GetComponent<AudioSource>();
    }

    public void Attack()
    {
        if (Spawner.currentMonster != null) {
            Spawner.currentMonster.GetComponent<Monster>().DealDamage(80);
        }
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    public void Die()
    {
        // English is index 0 and Russian index 1, so Translator.Language indexes this array
        // directly.
        AudioClip[][] clips = { englishClip, russianClip };
        language = Translator.Language;
        // Plays through the Spawner's source, since this object is destroyed at the end of Die.
        Spawner.instance.audioSource.PlayOneShot(clips[language][Random.Range(0, clips[language].Length)], PlayerPrefsManager.GetSoundVolume());
        PlayerPrefsManager.SetUnlockTime(label, System.DateTime.Now.AddDays(1));
        GameObject newTrap = Instantiate(trap, new Vector3(transform.position.x, transform.position.y), Quaternion.identity, GameObject.Find("Cannons").GetComponent<Transform>());
        newTrap.name = label;
        Destroy(gameObject);
    }
}
