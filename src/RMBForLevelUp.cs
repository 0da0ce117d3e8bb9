using UnityEngine;

/// <summary>
/// Level-up button that spends no in-game Money in this code. Each frame it is enabled only while
/// the selected weapon's GunLevel is below 3.
/// </summary>
public class RMBForLevelUp : MonoBehaviour {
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
		var btn = gameObject.GetComponent<UIButton>();
		btn.isEnabled = true;
		if(gun.GunLevel[index]>=3)
		   btn.isEnabled =false;
	}
	
	void  OnClick (){
		var index = detail.index;
		// Each of the three steps re-reads the level, so AddGunLevel is not called once it reads 3
		// or more.
		if(gun.GunLevel[index]<3)
		   gun.AddGunLevel(index);
		if(gun.GunLevel[index]<3)
		   gun.AddGunLevel(index);
		if(gun.GunLevel[index]<3)
		   gun.AddGunLevel(index);
	}
}
