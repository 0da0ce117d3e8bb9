/*
 * Keeps a buy button in step with the weapon chosen in the parent WeaponDetail, every frame. Start
 * caches the player's MainGuns and the detail. Update reads that weapon's WeaponSlot stats, moves
 * the button far aside when its DOLForBuy price is 0, and disables it when the gun is owned or
 * GameCtrl.FindWeapons refuses the index. Clicking only opens the YesOrNo confirmation.
 */
using UnityEngine;

[System.Serializable]
public class DorForBuy : MonoBehaviour {
	public GameObject YesOrNo;
	MainGuns gun;
	WeaponDetail detail;
	MainItem item;
	// Use this for initialization
	public virtual void Start () {
		GameObject obj = GameCtrl.Player;
		gun = obj.GetComponent<MainGuns>();
		item = obj.GetComponent<MainItem>();
		detail = gameObject.transform.parent.gameObject.GetComponent<WeaponDetail>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		int type = detail.index;
		GameObject weapon = gun.Guns[type].transform.Find("WeaponSlot").gameObject;
		WeaponGuns weaponGun = weapon.GetComponent<WeaponGuns>();
		UIButton btn = this.gameObject.GetComponent<UIButton>();
		btn.isEnabled=true;
		WeaponGunsMax weaponGunMax;
		// The shown x of -80 is restored each frame, so a weapon with a price brings the button
		// back after one without.
		transform.localPosition=new Vector3(-80,transform.localPosition.y,transform.localPosition.z);
		if(weaponGun){
			if(weaponGun.DOLForBuy==0){
				transform.localPosition=new Vector3(-8000,transform.localPosition.y,transform.localPosition.z);
			}
		}
		else{			
			weaponGunMax = weapon.GetComponent<WeaponGunsMax>();
			if(weaponGunMax.DOLForBuy==0){
				transform.localPosition=new Vector3(-8000,transform.localPosition.y,transform.localPosition.z);
			}
		}	
		// This runs after the price check, so an owned or unavailable gun stays disabled even when
		// it has a price.
		if(gun.HaveGuns[type]||!GameCtrl.FindWeapons(type))btn.isEnabled=false;
	}
	
	public virtual void OnClick(){
		YesOrNo.SetActive(true);
	}
}
