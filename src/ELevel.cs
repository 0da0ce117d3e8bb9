using UnityEngine;

public class ELevel : MonoBehaviour 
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
		// GunLevel starts at 0, so one is added for display.
		int Level = (gun.GunLevel[index])+1;
		UILabel label = gameObject.GetComponent<UILabel>();

		label.text = Level+"";
	}
}
