/*
 * When a trigger touches an object tagged "RepairPackage", it removes that object, plays the
 * repair clip, and restores 25 health.
 */
using UnityEngine;

public class RepairbyContact : MonoBehaviour {

    public AudioSource repairclip;
    public PlayerHealth playerHealth;

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.CompareTag("RepairPackage"))
        {
            Destroy(other.gameObject);
            repairclip.Play();
            playerHealth.Repair(25);


        }
    }
}
