/*
 * Tens-digit sprite of the real-money price for the weapon chosen in the WeaponDetail three levels
 * up. Each frame it reads RMBForBuy from the weapon's WeaponSlot and shows atlas entry (num / 10 %
 * 10) + 1. GetCount then hides it for one-digit prices.
 */
using UnityEngine;

[System.Serializable]
public class RMBMoney1 : MonoBehaviour {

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
	/// Counts decimal digits by multiplying compare by ten until it exceeds num. 0 gives 1, and 45
	/// stops at 100, giving 2.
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
        // For 125, 125 / 10 is 12 and 12 % 10 is 2, so atlas entry 3 is shown.
        digit = (num / 10 % 10);
        //第二、三、四位换图
        Gold.spriteName = Gold.atlas.spriteList[digit + 1].name;	
        int count = GetCount(num);
		// Shown at x -16 for prices of two or more digits. Otherwise it is parked at x -1000.
		if(count > 1)
        	gameObject.transform.localPosition = new Vector3(-16, 0, 0);	
		else
        	gameObject.transform.localPosition = new Vector3(-1000, 0, 0);	
	}
}
