/*
 * Keeps the starting offset to the target and, each physics step, eases toward target plus offset
 * on y and z only.
 */
using UnityEngine;

public class CameraFoll : MonoBehaviour {
    public Transform target;
    public Vector3 Offset;
    public float Smoothing = 5f;
    // Use this for initialization
    void Start () {
        Offset = transform.position - target.position;
    }
	
	void FixedUpdate () {
        if (target != null)
        {
            var targetCamPos = target.position + Offset;
            targetCamPos.x = transform.position.x;
            // With the default 0.02 s step, a factor of 5 closes a tenth of the gap per step.
            transform.position = Vector3.Lerp(transform.position, targetCamPos, Smoothing * Time.deltaTime);
        }
    }
}
