/*
 * On Awake, the SpriteRenderer gets a sprite picked at random from sprites.
 */
using UnityEngine;

public class RandomGift : MonoBehaviour {

    public Sprite[] sprites;

    // Use this for initialization
    void Start()
    {



    }

    void Awake()
    {
        GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
    }
    
}
