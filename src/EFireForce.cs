using UnityEngine;

/// <summary>
/// Shows mDamagePerSecond for the weapon selected in the parent WeaponDetail, raised by every
/// type-0 upgrade step the gun has reached.
/// </summary>
public class EFireForce : MonoBehaviour 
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
		UILabel label = gameObject.GetComponent<UILabel>();
		// Step type 0 adds damage here, while types 1, 2 and 3 feed the EBulletNum, EDisTime and
		// EDistance labels. For example, damage 50 at level 1 with step 0 of type 0 worth 5 shows
		// 55. WeaponGunsMax is used when the slot has no WeaponGuns.
		float theValue = 0;
		int level = 0;
        if (weaponGun)
        {
            theValue = weaponGun.mDamagePerSecond;
            level = gun.GunLevel[index];
            if (level > 0)
            {
                for (int i = 0; i < level; i++)
                {
                    if (weaponGun.IndexOfLevelUp[i] == 0)
                        theValue += weaponGun.ValueOfLevelUp[i];
                }
            }
        }
        else
        {
            WeaponGunsMax weaponGunMax = child.GetComponent<WeaponGunsMax>();
            theValue = weaponGunMax.mDamagePerSecond;
            level = gun.GunLevel[index];
            if (level > 0)
            {
                for (int i = 0; i < level; i++)
                {
                    if (weaponGunMax.IndexOfLevelUp[i] == 0)
                        theValue += weaponGunMax.ValueOfLevelUp[i];
                }
            }
        }
		label.text = theValue+"";
	}
}
