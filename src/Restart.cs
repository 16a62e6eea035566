/*
 * Button handler that plays the shared button-press sound, then loads "MainScene" by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour {


	

	public void RestartLevel()
    {
		GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
		SceneManager.LoadScene("MainScene");
    }
}
