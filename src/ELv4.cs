/*
 * Each frame, shows the third entry of the selected weapon's LvIntroduce list and colors it by
 * that weapon's GunLevel in MainGuns: green at exactly 2, gray below 2 and white above. WeaponGuns
 * is used when present, else WeaponGunsMax, with identical logic.
 */
using UnityEngine;

public class ELv4 : MonoBehaviour {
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
		  if(Gun){
				label.text = Gun.LvIntroduce[2];
				var lvl = gun.GunLevel[index];
				if(lvl==2){
			  		label.color = Color.green;
				}else if(lvl<2){
					label.color = Color.gray;
				}else if(lvl>2){
					label.color = Color.white;
				}
		  }else{
				var GunMax = obj.GetComponent<WeaponGunsMax>();
				label.text = GunMax.LvIntroduce[2];
				var lvlm = gun.GunLevel[index];
				if(lvlm==2){
			  		label.color = Color.green;
				}else if(lvlm<2){
					label.color = Color.gray;
				}else if(lvlm>2){
					label.color = Color.white;
				}
		  }
	}
}
