/*
 * Every frame, shows the name of the stored speedometer choice, and next toggles that stored
 * choice between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedoSelection : MonoBehaviour 
{

	int index;
		
		public Text text;

	string[] selectedMeter = {"Analog","digital "};

	void Update () 
	{
		// The stored value is used directly as an index, so only 0 and 1 are in range.
		text.text = selectedMeter[PlayerPrefs.GetInt("selectedSpeedo")];
	}
	
	public void next()
	{
		GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
		index = PlayerPrefs.GetInt("selectedSpeedo") == 0 ? 1 : 0;
		
		PlayerPrefs.SetInt("selectedSpeedo",index);
	}

    
}
