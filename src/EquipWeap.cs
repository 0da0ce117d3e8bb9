/*
 * On click, equips the parent panel's weapon into the slot stored in MainGuns.ChangeGunIndex,
 * closes the panel and equip screen, and shows the main UI.
 */
using UnityEngine;

public class EquipWeap : MonoBehaviour {
	void  OnClick (){
	   var detailobj = transform.parent.gameObject;
	   var detail = detailobj.GetComponent<WeaponDetail>();
	   var obj = GameCtrl.Player;
	   var gun = obj.GetComponent<MainGuns>();
	   var index = gun.ChangeGunIndex;
	   gun.SetEZGun(index,detail.index);
	   detailobj.SetActive(false);
	   GameCtrl.EquipUI.SetActive(false);
	   GameCtrl.MainUI.SetActive(true);
	}
}
