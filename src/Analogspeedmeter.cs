/*
 * Rotates this needle and prints a speed each frame from the road's needle value; the readout
 * shows that value doubled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Analogspeedmeter : MonoBehaviour {
	float theAngle;

	float maxAngle = 315f;
	float maxVel = 115f;
	Quaternion rot0;

	public Text text;
	
	// Use this for initialization
	void Start () {
		rot0 = transform.localRotation;
	}

	// Update is called once per frame
	void Update () {
		SetNeedle (Bg_scrolling.instance.needlePositon);
		text.text = (((int)Bg_scrolling.instance.needlePositon)*2).ToString ();
	}

	void SetNeedle(float vel) {
		// The mapping is linear: 115 maps to 315 degrees, so 60 gives about 164, and a shown speed
		// above 88 adds 15 more.
		theAngle = vel*maxAngle/maxVel;

		if (((int)Bg_scrolling.instance.needlePositon*2) > 88) {
			theAngle += 15;
		}
	transform.localRotation = Quaternion.Euler(0,0, -theAngle) * rot0;
	}
}
