/*
 * Handles the seventh sign-in reward. It acts only after the sixth reward is claimed, only if this
 * one is not yet claimed, and only on a calendar date later than the stored one. It then marks the
 * reward taken, gives the guns at indexes 13 and 20, stores today's date and saves.
 */
using UnityEngine;
using System;
[System.Serializable]
/*
Description:
	This button can add 2 drive Robot packs from day31;
Usage:
	Attach to SignUp7.
Note:when time set back on the device,you can't sign this time
*/
public class SignUp7:MonoBehaviour{
	public void Start () {
	}
	
	public void Update () {
	
	}
	public void OnClick () {
		if(!GameCtrl.SignUp[5])return;
		if(GameCtrl.SignUp[6])return;
		//Check time
		int year=System.DateTime.Now.Year;
		int month=System.DateTime.Now.Month;
		int day=System.DateTime.Now.Day;
		bool laterDay=false;
		// Dates are compared by year, then month, then day; the same day as the stored one, or an
		// earlier one, returns with no reward.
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
		GameCtrl.SignUp[6]=true;
		
		var player=GameCtrl.Player; 
		var gun=player.GetComponent<MainGuns>(); //Find FatherShip
		var EZ=gun.Guns[13].transform.Find("WeaponSlot").gameObject;
		WeaponGuns weapon=EZ.GetComponent<WeaponGuns>();//Check type daoji
		int i;
		WeaponGunsMax weaponMax;
		if(weapon)
		{
				gun.HaveGuns[13]=true;
				for(i=0;i<3;i++)
				{
					if(gun.EquipGunsNum[i]==-1)
					{
						gun.SetEZGun(i,13);
						break;
					}
				}
		}
		else {
			weaponMax=EZ.GetComponent<WeaponGunsMax>();
			gun.HaveGuns[13]=true;
				for(i=0;i<3;i++)
				{
					if(gun.EquipGunsNum[i]==-1)
					{
						gun.SetEZGun(i,13);
						break;
					}
				}
		}
		// Each gun goes into the first slot whose EquipGunsNum is -1; if gun 13 took the last free
		// slot, or none was free, gun 20 is owned but not equipped.
		if(weapon)
		{
				gun.HaveGuns[20]=true;
				for(i=0;i<3;i++)
				{
					if(gun.EquipGunsNum[i]==-1)
					{
						gun.SetEZGun(i,20);
						break;
					}
				}
		}
		else {
			weaponMax=EZ.GetComponent<WeaponGunsMax>();
			gun.HaveGuns[20]=true;
				for(i=0;i<3;i++)
				{
					if(gun.EquipGunsNum[i]==-1)
					{
						gun.SetEZGun(i,20);
						break;
					}
				}
		}
		GameCtrl.Year=System.DateTime.Now.Year;
		GameCtrl.Month=System.DateTime.Now.Month;
		GameCtrl.Day=System.DateTime.Now.Day;
		GameCtrl.SaveAll();
		
	}		
}
