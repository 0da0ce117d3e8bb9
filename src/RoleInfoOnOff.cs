using UnityEngine;
[System.Serializable]
/*
Description:
	This script control the instructions after click it
Usage:
	attach to SetUpButton in BlackScene or Playing
*/
public class RoleInfoOnOff:MonoBehaviour
{
	public GameObject RoleInfoUI;
	public GameObject ClipUI;
	public void OnClick () {
		// Each click toggles the info panel. ClipUI is optional and always takes the opposite
		// state.
		if(!RoleInfoUI.active)
		{
			RoleInfoUI.SetActive (true);
			if(ClipUI)
			ClipUI.SetActive(false);
		}
		else 
		{
			RoleInfoUI.SetActive (false);
			if(ClipUI)
			ClipUI.SetActive(true);
		}
	}
}
