/*
 * Confirm button for upgrading the weapon in the grandparent WeaponDetail panel. Update caches
 * index, Gun and GunMax each frame and writes the upgrade price, adding a not-enough-money suffix
 * when Money is short. OnClick depends on those cached fields, so at least one Update must run
 * first.
 */
using UnityEngine;

public class LevelUpYes : MonoBehaviour {
	public GameObject yesorno;
	public UILabel Descript;
	private MainGuns gun;
	private WeaponDetail detail;
	private MainItem item;
	private int index;
	private GameObject obj;
	private WeaponGuns Gun;
	private WeaponGunsMax GunMax;
	
	// Use this for initialization
	void  Start (){
		  gun = GameCtrl.Player.GetComponent<MainGuns>();
		  item = GameCtrl.Player.GetComponent<MainItem>();
		  detail = transform.parent.parent.gameObject.GetComponent<WeaponDetail>();
	}
	
	// Update is called once per frame
	void  Update (){
		index = detail.index;
		// The price is DOLForLevelUp indexed by the current level, so a weapon at level 0 pays
		// entry 0.
		var lvl = gun.GunLevel[index];
		obj = gun.Guns[index].transform.Find("WeaponSlot").gameObject;
		Gun = obj.GetComponent<WeaponGuns>();
		if(!Gun)
			GunMax = obj.GetComponent<WeaponGunsMax>();
		if(Gun)
		  if(Gun.DOLForLevelUp[lvl]<=item.Money)
			Descript.text = "升级需要$: " + Gun.DOLForLevelUp[lvl] + "。";
		  else
			Descript.text = "升级需要$: " + Gun.DOLForLevelUp[lvl] + "，金币不足！";
		else
		  if(GunMax.DOLForLevelUp[lvl]<=item.Money)
			Descript.text = "升级需要$: " + GunMax.DOLForLevelUp[lvl] + "。";
		  else
			Descript.text = "升级需要$: " + GunMax.DOLForLevelUp[lvl] + "，金币不足！";
	}
	
	void  OnClick (){
		var levelledUp = true;
		// The level is re-read here, but index, Gun and GunMax still come from the last Update.
		var lvl = gun.GunLevel[index];
		if(Gun)
		  if(Gun.DOLForLevelUp[lvl]<=item.Money){
			item.Money -= Gun.DOLForLevelUp[lvl];
			gun.AddGunLevel(index);
		  }else
			levelledUp = false;
		else
		  if(GunMax.DOLForLevelUp[lvl]<=item.Money){
			item.Money -= GunMax.DOLForLevelUp[lvl];
			gun.AddGunLevel(index);
		  }else
			levelledUp = false;
		yesorno.SetActive(false);
		// When Money is short nothing is charged; the equip screen is swapped for the store,
		// TotalType on GunType is set to 7, and the detail panel closes. The game is saved in both
		// cases.
		if(!levelledUp){
		  GameCtrl.EquipUI.SetActive(false);
		  GameCtrl.StoreUI.SetActive(true);
		  var obj = GameObject.Find("Camera/Anchor/Panel/GunType");
		  var type = obj.GetComponent<TotalType>();
		  type.SetType(7);
		  detail.gameObject.SetActive(false);
		}
		GameCtrl.SaveAll();
	}
}
