/*
 * Boundery holds a rectangle of limits. PlayerController sets the Rigidbody2D velocity from device
 * tilt each physics step, then clamps the body's position into that rectangle.
 */
using UnityEngine;

[System.Serializable]
    public class Boundery
    {
    public float Xmin, Xmax, Ymin, Ymax;
    }

public class PlayerController : MonoBehaviour {

    public float Speed;
    public Boundery boundery;

    Vector2 movement;

    Rigidbody2D rb;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();

    }


    void FixedUpdate()
    {
        // The Vector3 acceleration is cut down to x and y. For example, a tilt x of 0.5 with Speed
        // 10 gives an x velocity of 5.
        movement = Input.acceleration;

       
        rb.velocity = movement * Speed;

        rb.position = new Vector2
            (
                Mathf.Clamp(rb.position.x, boundery.Xmin, boundery.Xmax),
                Mathf.Clamp(rb.position.y, boundery.Ymin, boundery.Ymax)
            );

    }

}
