/*
 * Saves the current score with the typed name into a ten-place table kept in PlayerPrefs. The new
 * entry goes to an eleventh slot, then all eleven are read back, sorted highest first and written
 * out again. The lowest falls to the spare slot, and the next save overwrites it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class HighScoreList : MonoBehaviour {
	public Text HscoreText;
	public InputField HnameInput;

	public GameObject savepanel;
	public GameObject gameOverpanel;
	public Button btn;

	List <HighScore> highScoreList;
	string tempname;
	int tempscore;

	bool canSave = true;

	void Awake () {
	}

	public void AddTOList()
	{
        GameObject.Find("Sounds").transform.FindChild("ButtonPress").GetComponent<AudioSource>().Play();

	    if (canSave)
	    {
	        // Guarded so a second press in the same game does nothing; the button is disabled as
	        // well.
	        canSave = false;
	        highScoreList = new List<HighScore>();
	        btn.interactable = false;
	        int scoreint;
	        // Unparseable text leaves the score at 0.
	        int.TryParse(HscoreText.text, out scoreint);


	        string nameString = HnameInput.text;
	        HighScore h = new HighScore(nameString, scoreint);

	        gameOverpanel.gameObject.SetActive(true);
	        savepanel.gameObject.SetActive(false);

	        PlayerPrefs.SetString("name" + 10, h.getName());
	        PlayerPrefs.SetInt("score" + 10, h.getScore());


	        for (int i = 0; i < 11; i++)
	        {
	            string sName = PlayerPrefs.GetString("name" + i);
	            // Missing keys read as their defaults, so unused places score 0.
	            int iScore = PlayerPrefs.GetInt("score" + i);
	            HighScore x = new HighScore(sName, iScore);
	            highScoreList.Add(x);

	        }

	        for (int i = 0; i < highScoreList.Count; i++)
	        {
	            // Swaps each later, higher score into place i, giving descending order: [50, 80,
	            // 30] becomes [80, 50, 30].
	            for (int j = i; j < highScoreList.Count; j++)
	            {
	                int q = j + 1;
	                if (highScoreList.Count == q)
	                    break;
	                if (highScoreList[i].score < highScoreList[q].score)
	                {
	                    var temp = highScoreList[q];

	                    highScoreList[q] = highScoreList[i];
	                    highScoreList[i] = temp;
	                }

	            }

	        }
	        for (int i = 0; i < 11; i++)
	        {
	            PlayerPrefs.SetString("name" + i, highScoreList[i].name);
	            PlayerPrefs.SetInt("score" + i, highScoreList[i].score);

	        }
		}
	}
		public void MainMenu()
		{
			Application.LoadLevel("Main_Menu");
		}
	}
