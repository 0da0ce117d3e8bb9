/*
 * Confirm button for buying the weapon shown in the grandparent WeaponDetail panel. Update caches
 * the index and stat component each frame and writes a price line, with an extra not-enough-money
 * suffix when Money is short. OnClick works from those cached fields, so it needs at least one
 * Update first.
 */
using UnityEngine;

public class DOLBuyYes : MonoBehaviour {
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
		obj = gun.Guns[index].transform.Find("WeaponSlot").gameObject;
		Gun = obj.GetComponent<WeaponGuns>();
		// GunMax is refreshed only when WeaponGuns is missing; otherwise the Gun branch is taken
		// and any older GunMax is ignored.
		if(!Gun)
			GunMax = obj.GetComponent<WeaponGunsMax>();
		if(Gun)
		  if(Gun.DOLForBuy<=item.Money)
			Descript.text = "购买需要$: " + Gun.DOLForBuy + "。";
		  else
			Descript.text = "购买需要$: " + Gun.DOLForBuy + "，金币不足！";
		else
		  if(GunMax.DOLForBuy<=item.Money)
			Descript.text = "购买需要$: " + GunMax.DOLForBuy + "。";
		  else
			Descript.text = "购买需要$: " + GunMax.DOLForBuy + "，金币不足！";
	}
	
	void  OnClick (){
	    var bought = true;
		if(Gun)
		  if(Gun.DOLForBuy<=item.Money){
			item.Money -= Gun.DOLForBuy;
		    gun.HaveGuns[index]=true;
			// Marks the weapon owned, then equips it in the first of the three slots holding -1;
			// with none free, it stays owned but unequipped.
			for(var i=0;i<3;i++){
			  if(gun.EquipGunsNum[i]==-1){
			     gun.SetEZGun(i,index);
				 break;
			  }
		    }
		  }else
			bought = false;
		else
		  if(GunMax.DOLForBuy<=item.Money){
			item.Money -= GunMax.DOLForBuy;
		    gun.HaveGuns[index]=true;
			for(var j=0;j<3;j++){
			  if(gun.EquipGunsNum[j]==-1){
			     gun.SetEZGun(j,index);
				 break;
			  }
		    }
		  }else
			bought = false;
		yesorno.SetActive(false);
		detail.gameObject.SetActive(false);
		// A failed purchase takes no money and sets the GunType panel's TotalType to 7; the dialog
		// and panel close either way.
		if(!bought){
		  var obj = GameObject.Find("Camera/Anchor/Panel/GunType");
		  var type = obj.GetComponent<TotalType>();
		  type.SetType(7);
		}
		GameCtrl.SaveAll();
	}
}
