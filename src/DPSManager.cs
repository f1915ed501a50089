/*
 * Spawns purchased cannons and helpers each frame once the unlock time stored for each in
 * PlayerPrefs has passed, and destroys any scene object named by that label first. Still-locked
 * helpers are shown as gravestones. Awake publishes the instance for other scripts.
 */
using System;
using UnityEngine;

/// <summary>
/// DPSManager - class that manages our helpers to spawn them when player pays for them
/// </summary>
public class DPSManager : MonoBehaviour 
{
    public static DPSManager instance;

    public string[] cannonsLabels;
    public string[] helpersLabels;

    public GameObject[] helpers;
    public GameObject[] cannons;
    public GameObject[] mainCannons;

    public Transform cannonsTransform;
    public Transform helpersTransform;

    public GameObject gravestone;

    private void Awake()
    {
        instance = this;
    }

    void Start ()
    {
	}

    /// <summary> 
    /// Checks if player bought any helpers or cannons 
    /// </summary>
	void Update ()
    {
        // Only the first four cannon entries are checked. A "(Clone)" name match is how the loop
        // detects that a copy was already spawned.
        for (int i = 0; i < 4; i++)
        {
            if(PlayerPrefsManager.IsBought(cannonsLabels[i]) && GameObject.Find(cannons[i].name + "(Clone)") == null)
			{
				if (DateTime.Now >= PlayerPrefsManager.GetUnlockTime(cannonsLabels[i]))
				{
                    Destroy(GameObject.Find(cannonsLabels[i]));
                    Instantiate(cannons[i], cannonsTransform);
				}
			}
        }

        // The number of main cannons comes from the stored "cannons" level, and entry i reads key
        // "cannon{i+1}". For example, level 2 checks cannon1 and cannon2 against mainCannons[0]
        // and mainCannons[1].
        for (int i = 0; i < PlayerPrefsManager.GetLevel("cannons"); i++)
        {
			if (DateTime.Now > PlayerPrefsManager.GetUnlockTime(String.Format("cannon{0}", i + 1)) && GameObject.Find(mainCannons[i].name + "(Clone)") == null)
			{
				Instantiate(mainCannons[i], cannonsTransform);
			}
        }

		for (int i = 0; i < 10; i++)
		{
			// Unlocked helper: the label-named object (possibly a gravestone) is removed and the
			// helper is cloned under helpersTransform.
			if (PlayerPrefsManager.IsBought(helpersLabels[i]) && helpersTransform.Find(helpers[i].name + "(Clone)") == null && DateTime.Now >= PlayerPrefsManager.GetUnlockTime(helpersLabels[i]))
			{
				Destroy(GameObject.Find(helpersLabels[i]));
				Instantiate(helpers[i], helpersTransform);
			}
			else if (PlayerPrefsManager.IsBought(helpersLabels[i]) && helpersTransform.Find(helpersLabels[i]) == null && DateTime.Now < PlayerPrefsManager.GetUnlockTime(helpersLabels[i]))
			{
				Destroy(GameObject.Find(helpersLabels[i]));
				GameObject newGravestone = Instantiate(gravestone, new Vector3(helpers[i].transform.position.x, helpers[i].transform.position.y), Quaternion.identity, helpersTransform);
				newGravestone.name = helpersLabels[i];
			}
		}
	}
}
