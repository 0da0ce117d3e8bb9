using UnityEngine;

/// <summary>
/// Shows the magazine size of the weapon selected in the parent WeaponDetail, recomputed every
/// frame from its WeaponSlot component and the player's gun level.
/// </summary>
public class EBulletNum : MonoBehaviour 
{
	MainGuns gun;
	WeaponDetail detail;
	// Use this for initialization
	void Start () 
	{
        GameObject Tplayer = GameCtrl.Player;
        gun = Tplayer.GetComponent<MainGuns>();

        detail = transform.parent.gameObject.GetComponent<WeaponDetail>();

	}
	
	// Update is called once per frame
	void Update () 
	{
		int index = detail.index;
		GameObject child = gun.Guns[index].transform.Find("WeaponSlot").gameObject;
        WeaponGuns weaponGun = child.GetComponent<WeaponGuns>();
		UILabel gunBulletNum = gameObject.GetComponent<UILabel>();
		// The result is the base mBulletMaxNum plus ValueOfLevelUp[i] for each step i below the
		// gun level whose IndexOfLevelUp is 1, truncated to an int after each addition. For
		// example, base 30 at level 2 with step types [1,0] worth 10 gives 40. WeaponGuns and
		// WeaponGunsMax supply the same fields.
		int theValue = 0;
		int level = 0;
        if (weaponGun)
        {
            theValue = weaponGun.mBulletMaxNum;
            level = gun.GunLevel[index];
            if (level > 0)
            {
                for (int i = 0; i < level; i++)
                {
                    if (weaponGun.IndexOfLevelUp[i] == 1)
                        theValue = (int)(theValue + weaponGun.ValueOfLevelUp[i]);
                }
            }
            
        }
        else
        {
            WeaponGunsMax weaponGunMax = child.GetComponent<WeaponGunsMax>();
            theValue = weaponGunMax.mBulletMaxNum;
            level = gun.GunLevel[index];
            if (level > 0)
            {
                for (int i = 0; i < level; i++)
                {
                    if (weaponGunMax.IndexOfLevelUp[i] == 1)
                        theValue = (int)(theValue + weaponGunMax.ValueOfLevelUp[i]);
                }
            }
        }
		gunBulletNum.text = theValue+"";
	}
}
