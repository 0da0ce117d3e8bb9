/*
 * Label that shows, every frame, the third level text of the weapon picked in the parent
 * WeaponDetail. LvIntroduce[2] is taken from the WeaponSlot child's WeaponGuns, or from
 * WeaponGunsMax when that is absent.
 */
using UnityEngine;

[System.Serializable]
public class Lv4 : MonoBehaviour {

	MainGuns gun;	
	WeaponDetail detail;	
	// Use this for initialization
	public virtual void Start () {
		GameObject obj = GameCtrl.Player;
		gun = obj.GetComponent<MainGuns>();	
		detail = gameObject.transform.parent.gameObject.GetComponent<WeaponDetail>();		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		int type = detail.index;
		GameObject weapon = gun.Guns[type].transform.Find("WeaponSlot").gameObject;
		WeaponGuns weaponGun = weapon.GetComponent<WeaponGuns>();
		UILabel label = this.gameObject.GetComponent<UILabel>();
		if(weaponGun){
			// LvIntroduce must hold at least three entries, or this indexing throws.
			label.text=weaponGun.LvIntroduce[2];
		}
		else{			
			WeaponGunsMax weaponGunMax = weapon.GetComponent<WeaponGunsMax>();
			label.text=weaponGunMax.LvIntroduce[2];
		}	
		
	}
}
