/*
 * Rewrites the five tip labels from Translator's tables every frame, so a change of
 * Translator.Language shows at once without any notification.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartTips : MonoBehaviour {


    public Text menuText;
    public Text SkilsText;
    public Text ShipText;
    public Text EnemyText;
    public Text enemyLivesText;

    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		menuText.text = Translator.menu[Translator.Language];
        SkilsText.text = Translator.skills[Translator.Language];
        ShipText.text = Translator.ship[Translator.Language];
        EnemyText.text = Translator.enemy[Translator.Language];
        enemyLivesText.text = Translator.enemyLives[Translator.Language];
	}
}
