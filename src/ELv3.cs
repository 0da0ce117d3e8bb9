using UnityEngine;

/// <summary>
/// Shows the second upgrade description, LvIntroduce[1], of the weapon selected in the parent
/// WeaponDetail, colored by the gun's progress.
/// </summary>
public class ELv3 : MonoBehaviour 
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
            label.text = weaponGun.LvIntroduce[1];
            int i = gun.GunLevel[index];
            // Stored level 1 is the current level (green), lower levels have not reached it
            // (gray), and higher ones have passed it (white). Together with ELv2, this lets each
            // description show its own state. Either WeaponGuns or WeaponGunsMax supplies the
            // text.
            if(i == 1)
                label.color = Color.green;
            else if(i < 1)
                label.color = Color.gray;
            else if(i > 1)
                label.color = Color.white;
        }
        else
        {
            WeaponGunsMax weaponGunMax = child.GetComponent<WeaponGunsMax>();
            label.text = weaponGunMax.LvIntroduce[1];
            int i = gun.GunLevel[index];
            if (i == 1)
                label.color = Color.green;
            else if (i < 1)
                label.color = Color.gray;
            else if (i > 1)
                label.color = Color.white;
        }
    
    }
}
