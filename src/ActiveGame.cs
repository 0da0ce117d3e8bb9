using UnityEngine;

public class ActiveGame : MonoBehaviour
{
	public GameObject obj;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only on scene "Lv2_2b" while the game is locked does this show the unlock prompt and
		// flag the yes path.
		if(GameCtrl.GameLocked && string.Compare(Application.loadedLevelName,"Lv2_2b") == 0)
		{
			obj.SetActive(true);
			GameCtrl.UnLockGameYes = true;
		}
	}
}
