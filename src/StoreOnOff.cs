using UnityEngine;
[System.Serializable]
/*
	Description:
		This script control enter or leave the store
	Usage:
		attach to GunstoreButton in BlakcScene 
*/
public class StoreOnOff:MonoBehaviour
{
	public void OnClick () {
		// Opens the store from the shared GameCtrl panels and hides the main UI.
		GameCtrl.StoreUI.SetActive(true);
		GameCtrl.MainUI.SetActive(false);		
	}
}
