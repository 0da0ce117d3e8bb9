using UnityEngine;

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
        WeaponGuns gunRenameContorl = child.GetComponent<WeaponGuns>();
		UILabel gunBulletNum = gameObject.GetComponent<UILabel>();
		float theValue = 0;
		int level = 0;
        if (gunRenameContorl)
        {
            theValue = gunRenameContorl.mDamagePerSecond;
            level = gun.GunLevel[index];
            if (level > 0)
            {
                for (int i = 0; i < level; i++)
                {
                    // Type 0 steps add to damage per second.
                    if (gunRenameContorl.IndexOfLevelUp[i] == 0)
                        theValue += (float)(gunRenameContorl.ValueOfLevelUp[i]);
                }
            }
        }
        else
        {
            WeaponGunsMax gunMaxContorl = child.GetComponent<WeaponGunsMax>();
            theValue = gunMaxContorl.mDamagePerSecond;
            level = gun.GunLevel[index];
            if (level > 0)
            {
                for (int i = 0; i < level; i++)
                {
                    if (gunMaxContorl.IndexOfLevelUp[i] == 0)
                        theValue += (float)(gunMaxContorl.ValueOfLevelUp[i]);
                }
            }
        }
		gunBulletNum.text = theValue+"";
	}
}
