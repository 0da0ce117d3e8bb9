/*
 * Each frame, shows the grade badge for one level from GameCtrl.LevelJudge. A value of 0 hides the
 * object, 1 to 5 pick the sprites end_S through end_D, and any other value keeps the previous
 * sprite.
 */
using UnityEngine;

public class ChooseLvJudge : MonoBehaviour 
{
	public int WhitchLv;
	UISprite Judge;
	// Use this for initialization
	void Start () 
	{
		Judge = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		gameObject.SetActive(true);
		int value = GameCtrl.LevelJudge[WhitchLv];
		if(value == 0)
			gameObject.SetActive(false);
		else if(value == 1)
			Judge.spriteName = "end_S";
		else if(value == 2)
			Judge.spriteName = "end_A";
		else if(value == 3)
			Judge.spriteName = "end_B";
		else if(value == 4)
			Judge.spriteName = "end_C";
		else if(value == 5)
			Judge.spriteName = "end_D";
	}
}
