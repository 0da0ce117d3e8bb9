using UnityEngine;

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
        WeaponGuns gunRenameContorl = child.GetComponent<WeaponGuns>();
		UILabel gunBulletNum = gameObject.GetComponent<UILabel>();
        if (gunRenameContorl)
        {
            gunBulletNum.text = gunRenameContorl.LvIntroduce[1];
            int i = gun.GunLevel[index];
            // The level 2 description is gray until reached, green when current and white once
            // passed.
            if(i == 1)
                gunBulletNum.color = Color.green;
            else if(i < 1)
                gunBulletNum.color = Color.gray;
            else if(i > 1)
                gunBulletNum.color = Color.white;
        }
        else
        {
            WeaponGunsMax gunMaxContorl = child.GetComponent<WeaponGunsMax>();
            gunBulletNum.text = gunMaxContorl.LvIntroduce[1];
            int i = gun.GunLevel[index];
            if (i == 1)
                gunBulletNum.color = Color.green;
            else if (i < 1)
                gunBulletNum.color = Color.gray;
            else if (i > 1)
                gunBulletNum.color = Color.white;
        }
    
    }
}
