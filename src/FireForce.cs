/*
 * Label that shows, every frame, the damage per second of the weapon picked in the parent
 * WeaponDetail. It reads mDamagePerSecond from the gun's WeaponSlot child, using WeaponGuns when
 * present and WeaponGunsMax otherwise.
 */
using UnityEngine;

[System.Serializable]
public class FireForce : MonoBehaviour {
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
		// The index is read again each frame, so the label follows a new pick at once.
		int type = detail.index;
		GameObject weapon = gun.Guns[type].transform.Find("WeaponSlot").gameObject;
		WeaponGuns weaponGun = weapon.GetComponent<WeaponGuns>();
		UILabel label = this.gameObject.GetComponent<UILabel>();
		if(weaponGun){
			label.text=weaponGun.mDamagePerSecond.ToString();
		}
		else{			
			WeaponGunsMax weaponGunMax = weapon.GetComponent<WeaponGunsMax>();
			label.text=weaponGunMax.mDamagePerSecond.ToString();
		}	
		
	}
}
