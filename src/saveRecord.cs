/*
 * Button handler that plays the shared button-press sound, hides the game-over panel and shows the
 * save panel.
 */
using UnityEngine;

public class saveRecord : MonoBehaviour
{
    public GameObject savePanel;
    public GameObject gameOverPanel;
    
    public void OpenSavePanel()
    {
	   GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        gameOverPanel.gameObject.SetActive(false);
        savePanel.gameObject.SetActive(true);
    }
   
    

}
