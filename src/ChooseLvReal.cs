using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the shared state of the level-selection list and animates it. Each frame the panel eases
/// toward x = -list_DefaultIndex × list_offset, and list_currentIndex catches up once the panel has
/// settled. LoadLevel swaps the scene view for a loading screen and loads the named scene
/// asynchronously, and the load progress fills the bar.
/// </summary>
public class ChooseLvReal : MonoBehaviour 
{
	public GameObject ListPanel;
	public int list_count = 15;
	public int list_currentIndex = 0;
	[HideInInspector]
	public int list_DefaultIndex;
	public int list_offset = 400;
	public GameObject MovePoint;
	public GameObject PointList;
	public GameObject Loading;
	public GameObject Scene;
	public UISprite LoadingPorgress;
	public GameObject UnLockYesOrNo;
	public UILabel UnLockLabel;
	public DOLUnLockLv UnLockDOL;
	
	AsyncOperation async;
	string Lv;

	public virtual void LoadLevel(string lv)
	{
		Scene.SetActive(false);
		Loading.SetActive(true);
		Lv = lv;
		StartCoroutine(LoadScene());
	}

	public virtual IEnumerator LoadScene()
	{
		async = Application.LoadLevelAsync(Lv);
		yield return async;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The panel covers 32% of the remaining gap each frame; with an offset of 400 and index 2,
		// the target x is -800.
		ListPanel.transform.localPosition = Vector3.Lerp(ListPanel.transform.localPosition, new Vector3(-(list_DefaultIndex * list_offset),0,-1),0.32f);
		if (list_currentIndex != list_DefaultIndex)
		{
		    float offset = ListPanel.transform.localPosition.x + (list_DefaultIndex * (list_offset));
		    // Being within 0.001 of the target counts as arrived, and ChooseLv only loads a level
		    // once this has happened.
		    if (Mathf.Abs(offset) < 0.001f)
		    {
		        list_currentIndex = list_DefaultIndex;
		    }
		}
		if(async != null)
			LoadingPorgress.fillAmount = async.progress;
	}
}
