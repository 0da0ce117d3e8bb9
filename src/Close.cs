/*
 * On click, hides the shared equip screen and shows the main screen again.
 */
using UnityEngine;

[System.Serializable]
public class Close : MonoBehaviour {
	public virtual void OnClick(){
		GameCtrl.EquipUI.SetActive(false);
		GameCtrl.MainUI.SetActive(true);
	}
}
