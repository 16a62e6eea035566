/*
 * Keeps the current run's score and a best score stored in PlayerPrefs under "Best_Score", and
 * writes both into four text fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreManager : MonoBehaviour {

	public Text scoreText;
	public Text savePanelScoreText;
	public Text scoreTextGameOver;
	public Text bestScoreTextGameover;
	private  static int bestScore;
	private int Score;

	// Use this for initialization
	void Start () 
	{
		Score = 0;
		ScoreUpdate();
		// The best score loads after ScoreUpdate, so the best text shows the old static value
		// until AddScore runs.
		bestScore = PlayerPrefs.GetInt("Best_Score");
	
		
		
	}
	
	public void AddScore(int newscore)
    {
        Score += newscore;
		
		// A new best is saved to PlayerPrefs as soon as the score passes it.
		if(bestScore < Score)
        {
            bestScore = Score;
            PlayerPrefs.SetInt("Best_Score", bestScore);
        }

        ScoreUpdate();

    }

    void ScoreUpdate()
    {
        
		scoreText.text = string.Empty +Score;
		savePanelScoreText.text = string.Empty+Score;
		scoreTextGameOver.text = string.Empty+Score;
		bestScoreTextGameover.text = string.Empty+bestScore;
    }

	
}
