/*
 * Holds one name and score pair for the high-score table.
 */
using UnityEngine;
public class HighScore{
	
	public string name;
	public int score;
	public HighScore(string Hname , int Hscore)
	{
		name = Hname;
		score = Hscore;
	}	
	public string getName()
	{
		return name;
	}
	public int getScore()
	{
		return score;
	}
	
}
