/*
 * On click, records the current level name, loads Lv0_1, and hides this button's parent and the
 * store, main and equip UIs.
 */
using UnityEngine;

[System.Serializable]
public class ReturnToLvChoose : MonoBehaviour
{
	private GameObject Player;
	
	public void Start ()
	{
		Player = GameCtrl.Player;
	}
	public void OnClick ()
	{
		GameCtrl.UnLockGameYes = true;
		GameCtrl.WitchLevel = Application.loadedLevelName;
		GameObject parentGameObj = transform.parent.gameObject;
		Application.LoadLevel ("Lv0_1");
		parentGameObj.SetActive (false);

		GameCtrl.StoreUI.SetActive(false);
		GameCtrl.MainUI.SetActive (false);
		GameCtrl.EquipUI.SetActive (false);
	}
	
}
