/*
 * Finds the "Meter" image under PlayPanel/D/bg once in Awake, then sets its fill to half every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;



public class simple : MonoBehaviour
{
     private UnityEngine.UI.Image speedMeter;

	void Awake()
    {
       speedMeter =GameObject.Find("GameCanvas").transform.FindChild("PlayPanel").FindChild("D").FindChild("bg").FindChild("Meter").GetComponent<UnityEngine.UI.Image>();
       
    }
	
    void Update()
    {
		speedMeter.fillAmount = 0.5f;
    }

    
    
}
