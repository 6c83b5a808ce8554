/*
 * Shows an axe and an attack button only while a Player-tagged collider is inside this trigger.
 * The door Rigidbody is made kinematic for that time and released on exit. Both objects are also
 * hidden three seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class doorHit : MonoBehaviour
{
    public Rigidbody Door;
    public GameObject Axe;
    public GameObject AttackButton;

    void Start()
    {
        StartCoroutine(WeaponWait());
    }

    void OnTriggerEnter(Collider other)

    {

        if (other.CompareTag("Player"))

        {

            Axe.SetActive(true);
            AttackButton.SetActive(true);
            Door.isKinematic = true;

        }
    }

    void OnTriggerExit(Collider other)

    {

        if (other.CompareTag("Player"))

        {

            Axe.SetActive(false);
            AttackButton.SetActive(false);
            Door.isKinematic = false;

        }
    }

    IEnumerator WeaponWait()
    {
        yield return new WaitForSeconds(3);
        Axe.SetActive(false);
        AttackButton.SetActive(false);
    }
}
