/*
 * Makes the assigned Rigidbody kinematic when a Player-tagged collider enters this trigger;
 * nothing in this class restores it.
 */
using UnityEngine;

public class stopBirgade : MonoBehaviour

{

    public Rigidbody rb;



    void OnTriggerEnter(Collider other)

    {
        if (other.gameObject.CompareTag("Player"))
        {
            rb.isKinematic = true;
        }

    }
}
