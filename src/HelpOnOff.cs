/*
 * Toggles the help panel on click. Opening it hides every CloseUI object, and closing it shows
 * them all again.
 */
using UnityEngine;

[System.Serializable]
public class HelpOnOff : MonoBehaviour {
	public GameObject HelpUI;
	public GameObject[] CloseUI;
	public virtual void OnClick(){
		int i = 0;
		if(HelpUI.active == false){
			HelpUI.SetActive(true);
			if(CloseUI.Length>0){
				for(i=0;i<CloseUI.Length;i++)
					CloseUI[i].SetActive(false);
			}
		}
		else{
			HelpUI.SetActive(false);
			if(CloseUI.Length>0){
				for(i=0;i<CloseUI.Length;i++)
					CloseUI[i].SetActive(true);
			}
		}
	}
}
