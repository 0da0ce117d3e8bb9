/*
 * Each frame, shows on this label the max bullet count of the weapon picked in the parent
 * WeaponDetail panel, read from the WeaponSlot child's WeaponGuns, or from WeaponGunsMax when
 * WeaponGuns is absent.
 */
using UnityEngine;

public class BulletNum : MonoBehaviour {
	private MainGuns gun;
	private WeaponDetail detail;

	// Use this for initialization
	void  Start (){
		  gun = GameCtrl.Player.GetComponent<MainGuns>();
		  detail = transform.parent.gameObject.GetComponent<WeaponDetail>();
	}
	
	// Update is called once per frame
	void  Update (){
		  var index = detail.index;
		  var obj = gun.Guns[index].transform.Find("WeaponSlot").gameObject;
		  var Gun = obj.GetComponent<WeaponGuns>();
		  var label = gameObject.GetComponent<UILabel>();
		  if(Gun)
			label.text = Gun.mBulletMaxNum.ToString();
		  else{
			var GunMax = obj.GetComponent<WeaponGunsMax>();
			label.text = GunMax.mBulletMaxNum.ToString();
		  }
	}
}
