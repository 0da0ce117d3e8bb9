using UnityEngine;
using System;
[System.Serializable]
/*
Description:
	This button can get 1000 coins one day without clock;
Usage:
	Attach to SignUp2.
Note:when time set back on the device,you can't sign this time
*/
public class SignUp2:MonoBehaviour{
	public void Start () {
	}
	
	public void Update () {		
	}
	public void OnClick () {
		// Sign-ups go in order: this needs step 0 done and step 1 not yet done.
		if(!GameCtrl.SignUp[0])return;
		if(GameCtrl.SignUp[1])return;
		//Check time
		int year=System.DateTime.Now.Year;
		int month=System.DateTime.Now.Month;
		int day=System.DateTime.Now.Day;
		bool laterDay=false;
		// Passes only on a later calendar date than the last sign-up, so one sign-up per day. If
		// the clock is set back, every step stays locked until that date passes.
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
		GameCtrl.SignUp[1]=true;
		GameObject Mc=GameCtrl.Player;
		MainItem Mitem=Mc.GetComponent<MainItem>();
		Mitem.Money=Mitem.Money+1000;
		// Saving today's date makes the next step wait for a later day.
		GameCtrl.Year=System.DateTime.Now.Year;
		GameCtrl.Month=System.DateTime.Now.Month;
		GameCtrl.Day=System.DateTime.Now.Day;
		GameCtrl.SaveAll();
	}		
}
