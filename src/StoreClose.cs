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
			// The level select is hidden while the store is open, and GameObject.Find skips
			// inactive objects.
			GameObject obj = null;
			foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
				if (go.name == "MainUIChooseLv") obj = go;
			obj.SetActive(true);
		}
		else
			GameCtrl.MainUI.SetActive(true);
	}
}
