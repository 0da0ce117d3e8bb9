using UnityEngine;

/// <summary>
/// Shows a range band for the weapon selected in the parent WeaponDetail, computed from
/// mWeaponDistance plus every type-3 upgrade step the gun has reached.
/// </summary>
public class EDistance : MonoBehaviour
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
		// Steps 0 to level-1 of IndexOfLevelUp are scanned, the same as in the other stat labels.
		float theValue = 0;
		int level = 0;
        if (weaponGun)
        {
            theValue = weaponGun.mWeaponDistance;
            level = gun.GunLevel[index];
            if (level > 0)
            {
                for (int i = 0; i < level; i++)
                {
                    if (weaponGun.IndexOfLevelUp[i] == 3)
                        theValue += weaponGun.ValueOfLevelUp[i];
                }
            }
        }
        else
        {
            WeaponGunsMax weaponGunMax = child.GetComponent<WeaponGunsMax>();
            theValue = weaponGunMax.mWeaponDistance;
            level = gun.GunLevel[index];
            if (level > 0)
            {
                for (int i = 0; i < level; i++)
                {
                    if (weaponGunMax.IndexOfLevelUp[i] == 3)
                        theValue += weaponGunMax.ValueOfLevelUp[i];
                }
            }
        }
		// The bands are: up to 3 shows 近 (near), above 3 up to 5 shows 中 (mid), above 5 up to 7
		// shows 远 (far), and above 7 shows 很远 (very far). For example, base 4 plus one type-3 step
		// worth 2 gives 6, shown as 远.
		if(theValue <= 3)
			label.text = "近";
		else if(theValue > 3 && theValue <= 5)
			label.text = "中";
		else if(theValue > 5 && theValue <= 7)
			label.text = "远";
		else if(theValue > 7)
			label.text = "很远";
	}
}
