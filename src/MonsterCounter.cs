using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonsterCounter - class that tracks and counts how many monsters player killed
/// </summary>
public class MonsterCounter : MonoBehaviour {

    private Text counterText;

	void Start ()
    {
        counterText = GetComponentInChildren<Text>();
	}
	
	void Update ()
    {
        // The counter is shown modulo 10: 23 kills show "3/10", and exactly 10 shows "0/10".
        counterText.text = ((Spawner.monsterCounter % 10).ToString() +  "/10");
	}    
}
