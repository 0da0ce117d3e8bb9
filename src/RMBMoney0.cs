/*
 * One digit sprite of the real-money price, the ones digit. It reads the RMBForBuy value of the
 * weapon chosen in the WeaponDetail three levels up, takes num % 10, and shows the atlas sprite at
 * digit + 1. For 125 the digit is 5, so it shows entry 6.
 */
using UnityEngine;

[System.Serializable]
public class RMBMoney0 : MonoBehaviour {

	UISprite Gold;
	MainGuns gun;
	WeaponDetail detail;
	// Use this for initialization
	public virtual void Start () {
		GameObject obj = GameCtrl.Player;
		gun = obj.GetComponent<MainGuns>();	
		detail = gameObject.transform.parent.parent.parent.gameObject.GetComponent<WeaponDetail>();		
		Gold = gameObject.GetComponent<UISprite>();
	}
	
	/// <summary>
	/// Counts decimal digits by multiplying compare by ten until it exceeds num. 0 gives 1, and 125
	/// passes at 1000, giving 3.
	/// </summary>
	public virtual int GetCount(int num)
    {
        int count = 0;
        int compare = 1;
        //判断一个整数的位数函数 
        while (true)
        {
            count++;
            compare *= 10;
            if (compare > num)
                break;
        }
        return count;
    }
	public virtual void Update () {
		int type = detail.index;
		GameObject weapon = gun.Guns[type].transform.Find("WeaponSlot").gameObject;
		WeaponGuns weaponGun = weapon.GetComponent<WeaponGuns>();
		int num = 0;
		WeaponGunsMax weaponGunMax;
		if(weaponGun){
			num = (int)weaponGun.RMBForBuy;
		}
		else{			
			weaponGunMax = weapon.GetComponent<WeaponGunsMax>();
			num = (int)weaponGunMax.RMBForBuy;
		}
		
        int digit;
        digit = (num % 10);
        Gold.spriteName = Gold.atlas.spriteList[digit + 1].name;	
		//取消位置偏移
        gameObject.transform.localPosition = new Vector3(-1, 0, 0);
	}
}
