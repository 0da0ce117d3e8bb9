using UnityEngine;
using System;
[System.Serializable]
/*
Description:
	This button can add auto relive skill and get 4daoji* from day14 to day30;
Usage:
	Attach to SignUp6.
Note:when time set back on the device,you can't sign this time
*/
public class SignUp6:MonoBehaviour{
	public void Start () {
	}
	
	public void Update () {
	
	}
	public void OnClick () {
		// Needs step 4 done and step 5 not done.
		if(!GameCtrl.SignUp[4])return;
		if(GameCtrl.SignUp[5])return;
		//Check time
		int year=System.DateTime.Now.Year;
		int month=System.DateTime.Now.Month;
		int day=System.DateTime.Now.Day;
		bool laterDay=false;
		// Passes only on a calendar date after the last sign-up.
		if(year>GameCtrl.Year)
			laterDay=true;
		else if(year==GameCtrl.Year)
		{
			if(month>GameCtrl.Month)
				laterDay=true;
			else if(month==GameCtrl.Month)
			if(day>GameCtrl.Day)
				laterDay=true;
		}
		if(!laterDay)return;
		GameCtrl.SignUp[5]=true;
		GameObject Mc=GameCtrl.Player;
		MainItem Mitem=Mc.GetComponent<MainItem>();
		Mitem.AutoReLive=Mitem.AutoReLive+1;
		
		var player=GameCtrl.Player; 
		var gun=player.GetComponent<MainGuns>(); //Find FatherShip
		// Gun 40 needs a child named WeaponSlot. Otherwise Find returns null and .gameObject
		// throws.
		var EZ=gun.Guns[40].transform.Find("WeaponSlot").gameObject;
		WeaponGuns weapon=EZ.GetComponent<WeaponGuns>();//Check type daoji
		int i;
		WeaponGunsMax weaponMax;
		if(weapon)
		{
				// Both branches grant gun 40 the same way, whichever weapon component it has.
				gun.HaveGuns[40]=true;
				// Equips the gun in the first empty slot of three. If all three are full it is
				// only owned, not equipped.
				for(i=0;i<3;i++)
				{
					if(gun.EquipGunsNum[i]==-1)
					{
						gun.SetEZGun(i,40);
						break;
					}
				}
		}
		else {
			weaponMax=EZ.GetComponent<WeaponGunsMax>();
			gun.HaveGuns[40]=true;
				for(i=0;i<3;i++)
				{
					if(gun.EquipGunsNum[i]==-1)
					{
						gun.SetEZGun(i,40);
						break;
					}
				}
		}
		// Saving today's date makes the next step wait for a later day.
		GameCtrl.Year=System.DateTime.Now.Year;
		GameCtrl.Month=System.DateTime.Now.Month;
		GameCtrl.Day=System.DateTime.Now.Day;
		GameCtrl.SaveAll();
	}		
}
