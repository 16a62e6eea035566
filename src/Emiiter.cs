/*
 * After time seconds, stops the legacy particle emitter from emitting new particles.
 */
using UnityEngine;

public class Emiiter : MonoBehaviour {
    public float time;

	void Start () {
        Invoke("off", time);
	}

    void off() {
        GetComponent<EllipsoidParticleEmitter>().emit = false;
    }
}
