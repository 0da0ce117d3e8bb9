using UnityEngine;

/// <summary>
/// Shows the first upgrade description, LvIntroduce[0], of the weapon selected in the parent
/// WeaponDetail, colored by the gun's current level.
/// </summary>
public class ELv2 : MonoBehaviour 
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
        if (weaponGun)
        {
            label.text = weaponGun.LvIntroduce[0];
            int i = gun.GunLevel[index];
            // Green marks the current level (stored level 0) and white a level already passed.
            // ELevel displays the stored level plus one, so this entry matches displayed level 1.
            // A negative level keeps the previous color.
            if (i == 0)
                label.color = Color.green;
            else if (i > 0)
                label.color = Color.white;
        }
        else
        {
            WeaponGunsMax weaponGunMax = child.GetComponent<WeaponGunsMax>();
            label.text = weaponGunMax.LvIntroduce[0];
            int i = gun.GunLevel[index];
            if (i == 0)
                label.color = Color.green;
            else if (i > 0)
                label.color = Color.white;
        }

	}
}
