/*
 * Closes the save-record panel back to the game-over panel, playing the button sound found under
 * the scene's Sounds object.
 */
using UnityEngine;

public class Cancel : MonoBehaviour {
    public GameObject saveRecord;
    public GameObject gameOverPanel;

    public void Discard(){
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        gameOverPanel.gameObject.SetActive(true);
        saveRecord.gameObject.SetActive(false);
    }
}
