/*
 * Drives the real-money buy button of the weapon detail panel. Start caches the player's MainGuns
 * and the parent WeaponDetail, and publishes that detail as GameCtrl.RMBForBuyDetail. Each frame
 * Update hides and disables the button when the weapon's RMBForBuy price is 0, and disables it
 * when the gun is owned or GameCtrl.FindWeapons refuses its index. OnClick passes an order code
 * chosen from the weapon index to a static Java object on Android.
 */
using UnityEngine;

[System.Serializable]
public class RMBForBuy : MonoBehaviour {
	MainGuns gun;
	WeaponDetail detail;
	MainItem item;
	// Use this for initialization
	public virtual void Start () {
		GameObject obj = GameCtrl.Player;
		gun = obj.GetComponent<MainGuns>();
		item = obj.GetComponent<MainItem>();
		detail = gameObject.transform.parent.gameObject.GetComponent<WeaponDetail>();		
		// Kept on the static GameCtrl, so code outside this button can read which index the panel
		// holds.
		GameCtrl.RMBForBuyDetail = detail;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		int type = detail.index;
		GameObject weapon = gun.Guns[type].transform.Find("WeaponSlot").gameObject;
		WeaponGuns weaponGun = weapon.GetComponent<WeaponGuns>();
		UIButton btn = this.gameObject.GetComponent<UIButton>();
		WeaponGunsMax weaponGunMax;
		// Position and state are reset first each frame. The x of -80 is the shown spot, and -8000
		// below moves it far aside.
		transform.localPosition=new Vector3(-80,transform.localPosition.y,transform.localPosition.z);
		btn.isEnabled=true;
		if(weaponGun){
			if(weaponGun.RMBForBuy==0){
				btn.isEnabled=false;
				transform.localPosition=new Vector3(-8000,transform.localPosition.y,transform.localPosition.z);
			}
		}
		else{			
			weaponGunMax = weapon.GetComponent<WeaponGunsMax>();
			if(weaponGunMax.RMBForBuy==0){
				btn.isEnabled=false;
				transform.localPosition=new Vector3(-8000,transform.localPosition.y,transform.localPosition.z);
			}
		}	
		// This runs after the price check, so an owned or unavailable gun stays disabled even when
		// it has a price.
		if(gun.HaveGuns[type]||!GameCtrl.FindWeapons(type))btn.isEnabled=false;
	}
	
	public virtual void OnClick(){
		int index = detail.index;
		// AndroidJavaClass goes through JNI, so this click only works in an Android player.
		AndroidJavaClass currentActivity = new AndroidJavaClass("com.TordaNix.TransgeneWarrior.CustomUnityPlayerActivity");
        AndroidJavaObject obj = currentActivity.GetStatic<AndroidJavaObject>("payWrapperMM");
        int shop = index;
        // Only the fifteen listed weapon indexes send an order. For example, index 6 sends code 10
        // and index 0 sends 17, while an unlisted index such as 1 sends nothing.
        switch (shop)
        {
            case 6:
                obj.Call("Unity_Order", 10);
                break;
            case 40:
                obj.Call("Unity_Order", 11);
                break;
            case 19:
                obj.Call("Unity_Order", 12);
                break;
            case 12:
                obj.Call("Unity_Order", 13);
                break;
            case 9:
                obj.Call("Unity_Order", 14);
                break;
            case 53:
                obj.Call("Unity_Order", 15);
                break;
            case 33:
                obj.Call("Unity_Order", 16);
                break;
            case 0:
                obj.Call("Unity_Order", 17);
                break;
            case 13:
                obj.Call("Unity_Order", 18);
                break;
            case 17:
                obj.Call("Unity_Order", 19);
                break;
            case 10:
                obj.Call("Unity_Order", 20);
                break;
            case 48:
                obj.Call("Unity_Order", 21);
                break;
            case 20:
                obj.Call("Unity_Order", 22);
                break;
            case 22:
                obj.Call("Unity_Order", 23);
                break;
            case 52:
                obj.Call("Unity_Order", 24);
                break;
        }
	}
}
