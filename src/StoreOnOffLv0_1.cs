using UnityEngine;
[System.Serializable]
/*
Description:
	This script control enter or leave the store
Usage:
	attach to StoreButton in Lv0_1
*/
public class StoreOnOffLv0_1:MonoBehaviour
{
	public GameObject MainUI;
	public GameObject StoreUI;
	public void OnClick () {
		// Uses panels set in the inspector rather than GameCtrl ones, for this level's own UI.
		StoreUI.SetActive(true);
		MainUI.SetActive(false);		
	}
}
