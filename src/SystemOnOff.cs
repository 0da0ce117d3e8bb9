using UnityEngine;
[System.Serializable]
/*
Description:
	This script control the instructions after click it
Usage:
	attach to SetUpButton in BlackScene and Playing
*/
public class SystemOnOff:MonoBehaviour
{
	public GameObject SystemUI;
	public GameObject ClipUI;
	public void OnClick () {
		// Each click toggles the system panel. ClipUI is optional and always takes the opposite
		// state.
		if(!SystemUI.active)
		{
			SystemUI.SetActive (true);
			if(ClipUI)
			ClipUI.SetActive(false);
		}
		else 
		{
			SystemUI.SetActive (false);
			if(ClipUI)
			ClipUI.SetActive(true);
		}
	}
}
