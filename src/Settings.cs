/*
 * Keeps the settings screen and saved preferences in step. Awake loads saved music, sound and
 * language into the toggles; Update then writes the toggle states back every frame and redraws
 * icons and labels for the current language. Music and sound are stored as 1 or 0, and the
 * language toggle selects UA when on and RU when off.
 */
using UnityEngine.UI;
using UnityEngine;

public class Settings : MonoBehaviour
{	
	public Sprite[] flagSprite;

    public Sprite[] on;
    public Sprite[] off;

    public Sprite[] languageSprite;

	public Sprite[] soundSprite;
	public Sprite[] musicSprute;

	public Image musicState;
	public Image soundState;
	public Image flag;
	
	public Image languageLabel;

	public Text soundLabel;
	public Text musicLabel;

	public Text languageText;

	public Toggle musicToggle;
	public Toggle soundToggle;
	public Toggle languageToggle;

	private string[] languageTextArray = {"English", "Russian"};

	// Use this for initialization; Awake runs before the first OnEnable, so the toggles hold the
	// saved settings before Update writes them.
	void Awake ()
	{
		// Only an exact 1 counts as on, which matches the 1 or 0 that Update writes.
		if (PlayerPrefsManager.GetMusicVolume () == 1f) {
			musicToggle.isOn = true;
		} else {
			musicToggle.isOn = false;
		}

		if (PlayerPrefsManager.GetSoundVolume () == 1f) {
			soundToggle.isOn = true;
		} else {
            soundToggle.isOn = false;
		}

		if (Translator.Language == (int)Language.UA) {
			languageToggle.isOn = true;
		} else {
			languageToggle.isOn = false;
		}

	}

    void OnEnable()
    {
        Update();
    }

	// Update is called once per frame
	void Update () 
	{
		if (musicToggle.isOn) {
			PlayerPrefsManager.SetMusicVolume(1);
		} else {
			PlayerPrefsManager.SetMusicVolume(0);
        }

		if (soundToggle.isOn) {
			PlayerPrefsManager.SetSoundVolume (1f);
		} else {
			PlayerPrefsManager.SetSoundVolume (0);
		}

		// The toggle state is written every frame, so it drives the saved language rather than the
		// other way round.
		if (languageToggle.isOn) {
			PlayerPrefsManager.SetLanguage ((int)Language.UA);
		} else {
			PlayerPrefsManager.SetLanguage ((int)Language.RU);
        }

      

		// Every sprite and text array here is indexed by Translator.Language, so each needs an
		// entry at that index; languageTextArray has two.
		if (PlayerPrefsManager.GetMusicVolume () == 1f) {
			musicState.sprite = on [Translator.Language];
		} else {
            musicState.sprite = off[Translator.Language];
		}

		if (PlayerPrefsManager.GetSoundVolume () == 1f) {
			soundState.sprite = on [Translator.Language];
		} else {
            soundState.sprite = off[Translator.Language];
		}

		languageLabel.sprite = languageSprite [Translator.Language];
		flag.sprite = flagSprite [Translator.Language];
		languageText.text = languageTextArray [Translator.Language];

		soundLabel.text = Translator.sound [Translator.Language];
		musicLabel.text = Translator.music [Translator.Language];
	}
}
