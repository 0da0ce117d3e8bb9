using UnityEngine;

/// <summary>
/// Enables or disables the level-up button for the weapon selected in the parent WeaponDetail, and
/// opens the level-up object when clicked.
/// </summary>
public class DorForLevelUp : MonoBehaviour 
{
	public GameObject obj;
	MainGuns gun;
	WeaponDetail detail;
	MainItem item;
	// Use this for initialization
	void Start () 
	{
        GameObject Tplayer = GameCtrl.Player;
        gun = Tplayer.GetComponent<MainGuns>();

        item = Tplayer.GetComponent<MainItem>();
		detail = transform.parent.gameObject.GetComponent<WeaponDetail>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each frame the button is enabled again, then disabled when the gun is at level 3 or
		// higher or when the first DOLForLevelUp cost of its WeaponSlot is 0. The slot holds
		// either a WeaponGuns or a WeaponGunsMax, and the second is only looked up when the first
		// is missing.
		int index = detail.index;
		GameObject child = gun.Guns[index].transform.Find("WeaponSlot").gameObject;
		int Level = gun.GunLevel[index];
        WeaponGuns weaponGun = child.GetComponent<WeaponGuns>();
		UIButton selfBut=gameObject.GetComponent<UIButton>();
		selfBut.isEnabled = true;
		if(gun.GunLevel[index] >= 3)
			selfBut.isEnabled = false;
        else if (weaponGun)
        {
            if (weaponGun.DOLForLevelUp[0] == 0)
                selfBut.isEnabled = false;
        }
        else
        {
            WeaponGunsMax weaponGunMax = child.GetComponent<WeaponGunsMax>();
            if (weaponGunMax.DOLForLevelUp[0] == 0)
                selfBut.isEnabled = false;
        }

	}
	
	void OnClick()
	{
		obj.SetActive(true);
	}
}
