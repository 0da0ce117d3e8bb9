/*
 * Label that shows, every frame, the name of the weapon picked in the parent WeaponDetail.
 * WeaponName comes from the gun's WeaponSlot child, from WeaponGuns when present and from
 * WeaponGunsMax otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Name : MonoBehaviour {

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
		// The index is reread each frame, so the name changes as soon as another gun is picked.
		int type = detail.index;
		GameObject weapon = gun.Guns[type].transform.Find("WeaponSlot").gameObject;
		WeaponGuns weaponGun = weapon.GetComponent<WeaponGuns>();
		UILabel label = this.gameObject.GetComponent<UILabel>();
		if(weaponGun){
			label.text=weaponGun.WeaponName;
		}
		else{			
			WeaponGunsMax weaponGunMax = weapon.GetComponent<WeaponGunsMax>();
			label.text=weaponGunMax.WeaponName;
		}	
		
	}
}
