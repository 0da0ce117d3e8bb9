/*
 * Store grid cell for one gun index. Start finds the Detail panel two levels up and hides it,
 * along with this cell's Equip badge. Update shows the badge with the shop_yibuy sprite when the
 * gun is owned, or with shop_weikai when GameCtrl.FindWeapons refuses it; otherwise the badge is
 * hidden. Clicking writes the index into the panel's WeaponDetail and opens the panel.
 */
using UnityEngine;

[System.Serializable]
public class StoreGunIndex : MonoBehaviour {
	public int index;
	GameObject DetailObj;
	MainGuns gun;
	GameObject Already;
	UISprite AlreadyUI;
	// Use this for initialization
	public virtual void Start () {
		GameObject obj = gameObject.transform.parent.parent.gameObject;
		DetailObj = obj.transform.Find("Detail").gameObject;
		DetailObj.SetActive(false);
		GameObject main = GameCtrl.Player;
		gun = main.GetComponent<MainGuns>();	
		Already = transform.Find("Equip").gameObject;
		AlreadyUI = Already.GetComponent<UISprite>();
		Already.SetActive(false);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(!gun.HaveGuns[index]){
			if(GameCtrl.FindWeapons(index)){
				Already.SetActive(false);
			}
			else{
				AlreadyUI.spriteName="shop_weikai";
				Already.SetActive(true);
			}
		}else{
			AlreadyUI.spriteName="shop_yibuy";
			Already.SetActive(true);
		}
	}
	
	public virtual void OnClick(){
		WeaponDetail detail = DetailObj.GetComponent<WeaponDetail>();
		// The index is set before the panel is activated, so its child labels read the new gun on
		// their first frame.
		detail.index = index;
		DetailObj.SetActive(true);
		
	}
}
