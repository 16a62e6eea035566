/*
 * Runs the main menu. It restores saved music and effect volumes to the mixer and sliders, starts
 * the async load of MainScene, and swaps between the menu, settings, records and exit panels.
 * Every button first plays the ButtonPress sound found under the scene's Sounds object.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.Audio;

using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
    public GameObject loadingPanel;
    public GameObject SettingPanel;
    public GameObject menuPanel;
    public GameObject ExitPanel;

    public GameObject RecPanel;
    public ClickToLoadAsyc clickToLoad;

    public AudioMixer masterMixer;
    public Slider musicslider;
    public Slider soundeffectslider;

    /// <summary>
    /// Volumes default to -28 and -5 until MixLevels has saved others.
    /// </summary>
    void Awake () {
        // Writing each value back makes both keys exist, so Start can read them without defaults;
        // the keys must match those MixLevels saves.
        PlayerPrefs.SetFloat("Musicvol",PlayerPrefs.GetFloat("Musicvol",-28));
        PlayerPrefs.SetFloat("sfxvol",PlayerPrefs.GetFloat("sfxvol",-5));
	}

    void Start() {
        // Mixer parameter names differ in case from the PlayerPrefs keys, and each name must match
        // its own store.
        masterMixer.SetFloat("MusicVol",PlayerPrefs.GetFloat("Musicvol"));
        masterMixer.SetFloat("sfxVol",PlayerPrefs.GetFloat("sfxvol"));
        musicslider.value = PlayerPrefs.GetFloat("Musicvol");
        soundeffectslider.value = PlayerPrefs.GetFloat("sfxvol");
    }

    public void Play() {
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        // ClickAsync also shows its own loading image and drives the bar.
        clickToLoad.ClickAsync("MainScene");
        loadingPanel.SetActive(true);
    }

    public void QuitGame()
    {
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        ExitPanel.gameObject.SetActive(true);
        // QuitGame only opens the exit confirmation; ExitGame.Yes does the quitting.
        menuPanel.gameObject.SetActive(false);
    }

    public void SettingpanelONOFF(){
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        menuPanel.gameObject.SetActive(false);
        SettingPanel.gameObject.SetActive(true);
        }

    /// <summary>
    /// SaveSetting writes nothing itself; it only returns to the menu panel.
    /// </summary>
    public void SaveSetting(){
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        SettingPanel.gameObject.SetActive(false);
        menuPanel.gameObject.SetActive(true);
        }

    public void showRecordPanel(){
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        RecPanel.gameObject.SetActive(true);
        menuPanel.gameObject.SetActive(false);
        }

    public void hiddenRecordPanel(){
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();
        RecPanel.gameObject.SetActive(false);
        menuPanel.gameObject.SetActive(true);
        }

}
