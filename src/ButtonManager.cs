/*
 * Keeps the game's windows mutually exclusive and switches gameplay objects off while a top-level
 * window is open. Update runs every frame and enables the DPS manager, player, spawner and
 * background only while none of the ship, miscellaneous or currency windows is active. Each Open
 * method first closes its siblings, then activates its own window and disables its button, so the
 * open window's button can't be pressed again. Levels and cannons form a second exclusive pair,
 * and four sub-windows share parallel arrays indexed 0 to 3. Most handlers play the attached
 * AudioSource's clip at the stored sound volume.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ButtonManager - class that declares and controls buttons of Windows type
/// </summary>
public class ButtonManager : MonoBehaviour {

    //Windows
    public Button shipButton;
    public Button miscellaneousButton;
    public Button currencyButton;
    public GameObject menu;    
    public GameObject player;
    public GameObject ship;
    public GameObject miscellaneous;    
    public GameObject currency;
    public GameObject levelsWindow;
    public GameObject cannonsWindow;

    public Button levelsButton;
    public Button cannonsButton;

    /// <summary>
    /// Parallel to miscellaneousWindows: index i of each array must refer to the same tab, and both
    /// need at least four entries for the Open methods below.
    /// </summary>
    public Button[] miscellaneousButtons;
    public GameObject[] miscellaneousWindows;

    private AudioSource audioSource;
    private PlayerController playerController;
    private Spawner spawner;
    public GameObject background;

    private void Start()
    {
        // Update dereferences playerController and spawner every frame, so both objects must exist
        // in the scene when Start runs.
        audioSource = GetComponent<AudioSource>();
        playerController = FindObjectOfType<PlayerController>();
        spawner = FindObjectOfType<Spawner>();
    }

    private void Update()
    {
        // activeInHierarchy is also false when a parent is inactive, so hiding a window's parent
        // counts as closing it.
        bool isActive = !miscellaneous.activeInHierarchy && !currency.activeInHierarchy && !ship.activeInHierarchy;
        
        // Deactivating these GameObjects stops their Update calls, which pauses helper spawning
        // and the player while a window is open.
        DPSManager.instance.gameObject.SetActive(isActive);
        playerController.gameObject.SetActive(isActive);
        spawner.gameObject.SetActive(isActive);
        // The background is reset to index 0 only on the frame it goes from inactive to active.
        // For example, closing the ship window turns isActive true while the background is still
        // off, so ChangeBackground(0) runs once; on later frames only the else branch runs.
        if (!background.activeSelf && isActive)
        {
            background.SetActive(isActive);
            background.GetComponent<BackgroundManager>().ChangeBackground(0);
        }
        else
        {
            background.SetActive(isActive);            
        }        
    }

    #region Open/Close windows

    public void OpenMenu()
    {
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        menu.SetActive(true);
    }

    public void CloseMenu()
    {
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        menu.SetActive(false);
    }

    public void OpenShip()
    {
        // Closing the other two top-level windows first keeps at most one of the three open. The
        // Close methods play no sound, so only one click is heard.
        CloseMiscellaneous();
        CloseCurrency();
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        ship.SetActive(true);
        shipButton.interactable = false; 
    }

    public void CloseShip()
    {
        ship.SetActive(false);
        shipButton.interactable = true;
    }

    public void OpenMiscellaneous()
    {
        CloseShip();
        CloseCurrency();
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        miscellaneous.SetActive(true);        
        miscellaneousButton.interactable = false; 
    }

    public void CloseMiscellaneous()
    {
        miscellaneous.SetActive(false);
        miscellaneousButton.interactable = true;
    }

    public void OpenCurrency()
    {
        CloseShip();
        CloseMiscellaneous();
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        currency.SetActive(true);        
        currencyButton.interactable = false; 
    }

    public void CloseCurrency()
    {
        currency.SetActive(false);
        currencyButton.interactable = true;
    }

    /// <summary>
    /// Levels and cannons are exclusive: opening one closes the other and re-enables the other's
    /// button.
    /// </summary>
    public void OpenLevels()
    {
        CloseCannons();        
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        levelsWindow.SetActive(true);
        levelsButton.interactable = false;
    }

    public void OpenCannons()
    {
        CloseLevels();
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        cannonsWindow.SetActive(true);
        cannonsButton.interactable = false;
    }

    /// <summary>
    /// Unlike the top-level Close methods, this method and CloseCannons also play the click sound.
    /// </summary>
    public void CloseLevels()
    {
        levelsWindow.SetActive(false);
        levelsButton.interactable = true;
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    public void CloseCannons()
    {
        cannonsWindow.SetActive(false);
        cannonsButton.interactable = true;
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    /// <summary>
    /// i must be a valid index into both arrays. An index outside either array throws.
    /// </summary>
    public void CloseWindow(int i)
    {
        miscellaneousWindows[i].SetActive(false);
        miscellaneousButtons[i].interactable = true;
    }

    /// <summary>
    /// Each of the four Open methods closes the other three indices and opens its own: 0 here, then
    /// 1 for skills, 2 for story and 3 for daily.
    /// </summary>
    public void OpenHelpers()
    {
        CloseWindow(1);
        CloseWindow(2);
        CloseWindow(3);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        miscellaneousWindows[0].SetActive(true);
        miscellaneousButtons[0].interactable = false;
    }

    public void OpenSkills()
    {
        CloseWindow(0);
        CloseWindow(2);
        CloseWindow(3);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        miscellaneousWindows[1].SetActive(true);
        miscellaneousButtons[1].interactable = false;
    }

    public void OpenStory()
    {
        CloseWindow(0);
        CloseWindow(1);
        CloseWindow(3);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        miscellaneousWindows[2].SetActive(true);
        miscellaneousButtons[2].interactable = false;
    }

    public void OpenDaily()
    {
        CloseWindow(0);
        CloseWindow(1);
        CloseWindow(2);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        miscellaneousWindows[3].SetActive(true);
        miscellaneousButtons[3].interactable = false;
    }

    #endregion

    public void ResetCounters()
    {
        // Only the "started" key is written; currency, levels and purchases stored under other
        // keys are left untouched.
        PlayerPrefs.SetInt("started", 0);
    }

    #region Web
    /// <summary>
    /// Each web handler plays the click sound and then hands an external page to
    /// Application.OpenURL.
    /// </summary>
    public void Facebook()
    {
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        Application.OpenURL("https://www.facebook.com/example-games-page/");
    }

    public void Web()
    {
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        Application.OpenURL("http://games.example/");
    }

    public void Rate()
    {
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.TapPirates");
    }
    #endregion

    /// <summary>
    /// Used by buttons that only need the click feedback.
    /// </summary>
    public void PlaySound()
    {
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

    #region BuyDiamond
    /// <summary>
    /// These credit diamonds directly through CurrencyTracker, which persists them under the
    /// "diamonds" currency key. No store transaction takes place.
    /// </summary>
    public void BuySmallDiamondPack()
    {
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        CurrencyTracker.AddDiamonds(200);
    }

    public void BuyMediumDiamondPack()
    {
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        CurrencyTracker.AddDiamonds(550);
    }

    public void BuyBigDiamondPack()
    {
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
        CurrencyTracker.AddDiamonds(1200);
    }
    #endregion
}
