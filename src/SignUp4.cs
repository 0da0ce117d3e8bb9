using UnityEngine;
using System;
[System.Serializable]
/*
Description:
	This button can add hp skill and get 2000 coins from day2 to day7;
Usage:
	Attach to SignUp4.
Note:when time set back on the device,you can't sign this time
*/
public class SignUp4:MonoBehaviour{
	public void Start () {
	}
	
	public void Update () {
	
	}
	public void OnClick () {
		// Needs step 2 done and step 3 not done.
		if(!GameCtrl.SignUp[2])return;
		if(GameCtrl.SignUp[3])return;
		//Check time
		int year=System.DateTime.Now.Year;
		int month=System.DateTime.Now.Month;
		int day=System.DateTime.Now.Day;
		bool laterDay=false;
		// Passes only on a calendar date after the last sign-up, compared as year, then month,
		// then day.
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
		GameCtrl.SignUp[3]=true;
		GameObject Mc=GameCtrl.Player;
		MainItem Mitem=Mc.GetComponent<MainItem>();
		Mitem.Money=Mitem.Money+2000;
		// Grants one HP item along with the coins.
		Mitem.TwentyPerHp=Mitem.TwentyPerHp+1;
		// Saving today's date makes the next step wait for a later day.
		GameCtrl.Year=System.DateTime.Now.Year;
		GameCtrl.Month=System.DateTime.Now.Month;
		GameCtrl.Day=System.DateTime.Now.Day;
		GameCtrl.SaveAll();
	}		
}
