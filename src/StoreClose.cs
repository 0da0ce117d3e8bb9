using UnityEngine;

/// <summary>
/// Closes the store, then returns to the level-select object in scene "Lv0_1" or to the main UI
/// elsewhere.
/// </summary>
[System.Serializable]
public class StoreClose : MonoBehaviour {
	public virtual void OnClick(){
		GameCtrl.StoreUI.SetActive(false);
		if(string.Compare(Application.loadedLevelName, "Lv0_1")==0){
			// GameObject.Find only finds active objects, so "MainUIChooseLv" must be active when
			// this runs.
			GameObject obj = GameObject.Find("MainUIChooseLv");
			obj.SetActive(true);
		}
		else
			GameCtrl.MainUI.SetActive(true);
	}
}
