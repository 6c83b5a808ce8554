/*
 * Hides the Weapon and Attack objects as soon as this component awakes.
 */
using UnityEngine;

public class WeaponAndAttackOffOnLevels : MonoBehaviour {

    public GameObject Weapon;
    public GameObject Attack;
   
	void Awake ()
    {
        Weapon.SetActive(false);
        Attack.SetActive(false);

	}
	

}
