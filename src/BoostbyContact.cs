/*
 * On touching an object tagged BoostPackage, removes it, plays the boost sound and turns on the
 * road's boost mode.
 */
using UnityEngine;

public class BoostbyContact : MonoBehaviour {
    public Bg_scrolling bg_scrolling;

    public AudioSource boostsound;

    void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.CompareTag("BoostPackage")){
            Destroy(other.gameObject);
            boostsound.Play();
            bg_scrolling.boost = true;
            }
        }
}
