/*
 * Handles the player hitting an enemy car. Outside boost it costs 25 health, resets road speed and
 * scroll timer, and silences the engine, restarting it at zero pitch a second later if still
 * accelerating. The car is removed and an explosion is spawned either way.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class DestoryByContact : MonoBehaviour {
    public Bg_scrolling bgscrolling;
    public AudioSource accidentsound;
    public PlayerHealth playerHealth;
    GameObject MoverObject;
    public GameObject explo;


	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("EnemyCar"))
        {
            if (!bgscrolling.boost) {
                explo.gameObject.GetComponent<DestorySelf>().enabled = true;
                playerHealth.TakeDamage (25);
                accidentsound.Play ();
                bgscrolling.scrollspeed = -5;
                bgscrolling.timer = 0;
                bgscrolling.audioSource.Stop ();
                if (bgscrolling.canscroll) {
                    Invoke ("playsound", 1f);
                    }
            }
            Destroy (other.gameObject);
            // Destroy takes effect at frame end, so the car's position is still readable here.
            Instantiate (explo, other.gameObject.transform.position, Quaternion.identity);
        }
    }

    void playsound(){
        bgscrolling.audioSource.pitch =0;
        bgscrolling.audioSource.Play ();

        }
}
