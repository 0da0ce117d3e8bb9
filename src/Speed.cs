/*
 * Label that shows the fire rate, as a word, of the weapon chosen in the parent WeaponDetail. Each
 * frame it reads mFrequency from the WeaponSlot's WeaponGuns, or from WeaponGunsMax when that is
 * absent, and maps the value to one of five words.
 */
using UnityEngine;

[System.Serializable]
public class Speed : MonoBehaviour {
	MainGuns gun;	
	WeaponDetail detail;	
	// Use this for initialization
	public virtual void Start () {
		GameObject obj = GameCtrl.Player;
		gun = obj.GetComponent<MainGuns>();	
		detail = gameObject.transform.parent.gameObject.GetComponent<WeaponDetail>();		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		int type = detail.index;
		GameObject weapon = gun.Guns[type].transform.Find("WeaponSlot").gameObject;
		WeaponGuns weaponGun = weapon.GetComponent<WeaponGuns>();
		UILabel label = this.gameObject.GetComponent<UILabel>();
		float num = 0;
		if(weaponGun){
			num = weaponGun.mFrequency;
		}
		else{			
			WeaponGunsMax weaponGunMax = weapon.GetComponent<WeaponGunsMax>();
			num = weaponGunMax.mFrequency;
		}
		
		// The bands are up to 1, up to 2, up to 4, up to 6, and above 6, so a rate of 3.5 shows
		// the third word. A NaN matches no band and leaves the text unchanged.
		if(num <= 1){label.text="慢";}
		else if(num>1 && num<=2){label.text="中";}
		else if(num>2 && num <=4){label.text="快";}
		else if(num>4 && num <=6){label.text="很快";}
		else if(num >6){label.text="极快";}
	}
}
