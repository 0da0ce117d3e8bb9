using UnityEngine;

/// <summary>
/// Shows level text entry 0 of the selected weapon; LvIntroduce needs at least one element.
/// </summary>
[System.Serializable]
public class Lv2 : MonoBehaviour {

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
		WeaponGuns DofBuy = weapon.GetComponent<WeaponGuns>();
		UILabel btn = this.gameObject.GetComponent<UILabel>();
		// WeaponGuns takes priority. Otherwise the WeaponGunsMax component supplies the text.
		if(DofBuy){
			btn.text=DofBuy.LvIntroduce[0];
		}
		else{			
			WeaponGunsMax DofBuyMax = weapon.GetComponent<WeaponGunsMax>();
			btn.text=DofBuyMax.LvIntroduce[0];
		}	
		
	}
}
