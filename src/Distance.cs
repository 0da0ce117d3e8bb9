/*
 * Each frame, turns the selected weapon's mWeaponDistance into a range word on this label, taking
 * the value from WeaponGuns, or from WeaponGunsMax when WeaponGuns is absent.
 */
using UnityEngine;

public class Distance : MonoBehaviour {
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
		  float value=0;
		  if(Gun){
		  	value = Gun.mWeaponDistance;
		  }else{
			var GunMax = obj.GetComponent<WeaponGunsMax>();
			value = GunMax.mWeaponDistance;
		  }
		  
		  // Bands: up to 4 is near, above 4 to 6 medium, above 6 to 8 far, above 8 very far; 6.5
		  // reads far.
		  if(value <= 4){
				label.text = "近";
			}else if(value>4 && value<=6){
				label.text = "中";
			}else if(value>6 && value<=8){
				label.text = "远";
			}else if(value>8){
				label.text = "很远";
			}
	}
}
