/*
 * Shows road speed as a filling bar and as text: kmpText gets the needle times 2, and mphText gets
 * that divided by 1.6.
 */
using UnityEngine;
using UnityEngine.UI;

public class DSpeedMeter : MonoBehaviour {
	public Text kmpText;
	public Text mphText;
	Image speedMeter;

	void Awake () {
		speedMeter = GameObject.Find ("GameCanvas").transform.FindChild("PlayPanel").FindChild("D").FindChild ("bg").FindChild ("Meter").GetComponent<Image> ();
	}

	void Update () {
		SetSpeedSliderbar (Bg_scrolling.instance.needlePositon);

		kmpText.text = (((int)Bg_scrolling.instance.needlePositon) * 2).ToString ();
		// A needle of 60 gives 120 and 75.
		int val = (int)(Bg_scrolling.instance.needlePositon * 2 / 1.6f);
		mphText.text = val.ToString();
		}

	void SetSpeedSliderbar(float vel) {
		// A needle of 80, reached at boost's -40 cap, fills the bar; 60 fills three quarters.
		speedMeter.fillAmount = vel/80;
		}
	}
