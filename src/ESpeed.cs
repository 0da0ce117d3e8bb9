/*
 * Each frame, rates the selected weapon's fire rate as a speed word. It starts from the base
 * mFrequency and adds upgrade bonuses up to the weapon's current GunLevel, using WeaponGuns or
 * else WeaponGunsMax.
 */
using UnityEngine;

public class ESpeed : MonoBehaviour {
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
		int level = 0;
		if(Gun){
			value = Gun.mFrequency;
			level = gun.GunLevel[index];
			if(level>0){
				// Only upgrades whose IndexOfLevelUp is 4 count: base 3, level 2, indices {4,1}
				// and values {2.5,…} give 5.5, which falls in the fast band (above 5 to 7).
				for(var i=0;i<level;i++){
					if(Gun.IndexOfLevelUp[i]==4)
						value += Gun.ValueOfLevelUp[i];
				}
			}
		}else{
			var GunMax = obj.GetComponent<WeaponGunsMax>();
			value = GunMax.mFrequency;
			level = gun.GunLevel[index];
			if(level>0){
				for(var ii=0;ii<level;ii++){
					if(GunMax.IndexOfLevelUp[ii]==4)
						value += GunMax.ValueOfLevelUp[ii];
				}
			}
		}
		if(value <= 3){
			label.text = "慢";
		}else if(value>3 && value<=5){
			label.text = "中";
		}else if(value>5 && value<=7){
			label.text = "快";
		}else if(value>7){
			label.text = "很快";
		}
	
	}
}
