/*
 * Moves the object along its local up axis at Speed units per second.
 */
using UnityEngine;

public class Mover : MonoBehaviour {
    public float Speed;

#region Car velocity
    void Update () {
        transform.Translate (new Vector3(0,1,0) * Speed * Time.deltaTime);
        }

#endregion
}
