/*
 * Fills ten name and score text pairs from the PlayerPrefs keys "name0" to "name9" and "score0" to
 * "score9". Both arrays need ten entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class showrec : MonoBehaviour {

    public Text[] setNameText;
    public Text[] setScoreText;

    public void showRecord()
    {
        for (int i = 0; i < 10; i++)
        {
            setNameText[i].text = PlayerPrefs.GetString("name" + i);
            setScoreText[i].text = PlayerPrefs.GetInt("score" + i).ToString();
        }
        
    }
}
