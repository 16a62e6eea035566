/*
 * Answers the quit prompt: Yes plays the button sound and closes the application, and No hides the
 * exit panel and shows the menu again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using UnityEngine.UI;

public class ExitGame : MonoBehaviour {
    public GameObject exitPanel;
    public GameObject menuPanel;

    public void Yes(){
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        Application.Quit();
        }

    public void No(){
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        exitPanel.gameObject.SetActive(false);
        menuPanel.gameObject.SetActive(true);
        }
}
