using UnityEngine;
using System;
[System.Serializable]
/*
Description:
	This button can get 500 coins at the first time;
Usage:
	Attach to SignUp1.
*/
public class SignUp1:MonoBehaviour{
	public void Start () {
	}
	
	public void Update () {
	
	}
	public void OnClick () {
		// A one-time reward. The date saved here becomes the baseline for the next sign-up.
		if(GameCtrl.SignUp[0])return;
		GameCtrl.SignUp[0]=true;
		GameObject Mc=GameCtrl.Player;
		MainItem Mitem=Mc.GetComponent<MainItem>();
		Mitem.Money=Mitem.Money+500;
		GameCtrl.Year=System.DateTime.Now.Year;
		GameCtrl.Month=System.DateTime.Now.Month;
		GameCtrl.Day=System.DateTime.Now.Day;
		GameCtrl.SaveAll();
	}		
}
