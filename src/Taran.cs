using UnityEngine;
using Assets.Utilities;

public class Taran : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Ram damage is 10 times tap damage, doubled per ram level above 1: level 3 gives 40 times tap
    /// damage.
    /// </summary>
    public void Attack()
    {
       
        int level = PlayerPrefsManager.GetLevel("navalRam");
      
        float damage = NumberHelper.GetSkillDamage(10f * PlayerController.instance.damage, level, 2f);


        // Requires a current monster to exist.
        Spawner.currentMonster.GetComponent<Monster>().DealDamage(damage);
    }
}
