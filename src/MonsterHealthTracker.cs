/*
 * Each frame while a monster exists, fills the health image with its health divided by the total
 * passed to SetTotalHealth. Clamping keeps the fill between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonsterHealthTracker - class that tracks and controls the monster's health
/// </summary>
public class MonsterHealthTracker : MonoBehaviour {

    public Image healthImage;

    private float currentMonsterHealth;
    private float totalMonsterHealth;    

    private void Update()
    {
        if (Spawner.currentMonster)
        {
            currentMonsterHealth = Mathf.Clamp(Spawner.currentMonster.GetComponent<Monster>().health, 0, totalMonsterHealth);
            healthImage.fillAmount = currentMonsterHealth / totalMonsterHealth;
        }
    }

    public void SetTotalHealth(float health)
    {
        totalMonsterHealth = health;
    }
}
