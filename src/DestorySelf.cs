using UnityEngine;

public class DestorySelf : MonoBehaviour {
    public float time;

	void Start () {
        // The object removes itself time seconds after it starts.
        Destroy(gameObject, time);
	}
}
