/*
 * Confirm button for real-money purchases. It closes the dialog, then gets a static Java object
 * from an Android activity class and calls its Unity_Order method with an order code picked from
 * ItemType.
 */
using UnityEngine;

public class RMBBuyItemYesOrNo : MonoBehaviour {
	public int ItemType;	
	public GameObject obj;
	
	// Use this for initialization
	void  Start (){
    }
	
	// Update is called once per frame
	void  Update (){
	}
	
	void  OnClick (){

		obj.SetActive(false);
		AndroidJavaClass jc=new AndroidJavaClass("com.TordaNix.TransgeneWarrior.CustomUnityPlayerActivity");
		AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("payWrapperMM");
		// ItemType 1 and 2 send codes 8 and 9, types 3 to 8 send codes 1 to 6, and any other value
		// closes the dialog without ordering.
		switch(ItemType){
			case 1:
			jo.Call("Unity_Order",8);
			break;
			case 2:
			jo.Call("Unity_Order",9);
			break;
			case 3:
			jo.Call("Unity_Order",1);
			break;
			case 4:
			jo.Call("Unity_Order",2);
			break;
			case 5:
			jo.Call("Unity_Order",3);
			break;
			case 6:
			jo.Call("Unity_Order",4);
			break;
			case 7:
			jo.Call("Unity_Order",5);
			break;	
			case 8:
			jo.Call("Unity_Order",6);
			break;	
		}
	}
}
