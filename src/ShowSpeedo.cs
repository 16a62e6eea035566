/*
 * Every frame, reads the "selectedSpeedo" preference and shows PlayPanel child "A" for 0, "D" for
 * 1, and neither for any other value.
 */
using UnityEngine;

public class ShowSpeedo : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
	{
		// GetInt returns 0 when the key is missing, so "A" shows by default.
		if(PlayerPrefs.GetInt("selectedSpeedo") == 0)
		{
			GameObject.Find("GameCanvas").transform.FindChild("PlayPanel").FindChild("A").gameObject.SetActive(true);
			GameObject.Find("GameCanvas").transform.FindChild("PlayPanel").FindChild("D").gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("selectedSpeedo") == 1)
		{
			GameObject.Find("GameCanvas").transform.FindChild("PlayPanel").FindChild("D").gameObject.SetActive(true);
			GameObject.Find("GameCanvas").transform.FindChild("PlayPanel").FindChild("A").gameObject.SetActive(false);
		}
		else 
		{
			GameObject.Find("GameCanvas").transform.FindChild("PlayPanel").FindChild("D").gameObject.SetActive(false);
			GameObject.Find("GameCanvas").transform.FindChild("PlayPanel").FindChild("A").gameObject.SetActive(false);
		}
	}
}
