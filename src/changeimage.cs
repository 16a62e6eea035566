/*
 * Gives hover feedback. The button shows pressPlaybtn while the pointer is over it and
 * unPressedbtn once the pointer leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class changeimage : MonoBehaviour 
{
	public Sprite pressPlaybtn;
	public Sprite unPressedbtn;
	public Button Btn;
	
	
	
	public void PointerEnter()
	{
		Btn.image.sprite = pressPlaybtn;
	}
	public void PointerOut()
	{
		Btn.image.sprite = unPressedbtn;
	}
	

}
