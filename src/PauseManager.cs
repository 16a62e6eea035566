/*
 * Drives the in-game pause and quit menus. Pause and Resume each play the shared "ButtonPress"
 * sound, swap the pause panel and the game-button panel, and flip Time.timeScale between 0 and 1.
 * Lowpass then picks the paused or unpaused mixer snapshot from the new scale. Quitting goes from
 * AreYouSureToQuit, which shows the quit panel, to either No, which returns to the pause panel, or
 * Quit, which loads "Main_Menu" and moves to Snapshot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class PauseManager : MonoBehaviour {

	public AudioMixerSnapshot paused;
	public AudioMixerSnapshot unpaused;
	
	public AudioMixerSnapshot Snapshot;

		public GameObject pausePanel;
		public GameObject gamebtnPanel;
		public GameObject quitpanel;
		
		public Text startTimer;

	
	public void Resume()
    {
		
		// The countdown text is shown again only while it holds a positive number. The && means
		// "GO..." is never parsed. Any other text that is not an integer makes int.Parse throw.
		if(!startTimer.text.Equals("GO...") && int.Parse(startTimer.text) > 0)
		{
			startTimer.enabled= true;
			
			
		}
		
		GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        // This flips the scale rather than setting it to 1, so it relies on Pause having run
        // first.
        Time.timeScale = Time.timeScale == 0 ? 1 : 0;
		
		

		pausePanel.gameObject.SetActive(false);
		gamebtnPanel.gameObject.SetActive(true);
		Lowpass();

    }

	
	public void Pause()
    {
		startTimer.enabled =false;

		GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();

		gamebtnPanel.gameObject.SetActive(false);

		pausePanel.gameObject.SetActive(true);

        Time.timeScale = Time.timeScale == 0 ? 1 : 0;
		Lowpass();


    }
	
	void Lowpass()
	{
		// Only exact values of 0 or 1 switch the snapshot. Any other time scale leaves the mixer
		// as it is.
		if (Time.timeScale == 0)
		{
			paused.TransitionTo(.01f);
		}
		else if (Time.timeScale == 1)
		{
			unpaused.TransitionTo(.01f);
		}
	}
	
	public void AreYouSureToQuit()
    {
		GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
		quitpanel.gameObject.SetActive(true);
		pausePanel.gameObject.SetActive(false);

    }


	public void Quit()
    {
		GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
		SceneManager.LoadScene("Main_Menu");
		// The flip turns a paused scale of 0 back to 1, so the loaded scene does not start frozen.
		Time.timeScale = Time.timeScale == 0 ? 1 : 0;
		
		Snapshot.TransitionTo(.01f);
    }

	public void No()
    {
		GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
		quitpanel.gameObject.SetActive(false);
		pausePanel.gameObject.SetActive(true);

    }
}
