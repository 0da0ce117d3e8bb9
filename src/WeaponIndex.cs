using UnityEngine;
[System.Serializable]
public class WeaponIndex : MonoBehaviour {
    public int index;
	GameObject DetailObj;
	MainGuns gun;

	GameObject Already;
	public void  Start () {
		// The Detail panel is looked up as a child named "Detail" of this button's grandparent, so
		// the button must sit two levels below that container.
		GameObject tmp = transform.parent.parent.gameObject;
		DetailObj = tmp.transform.Find("Detail").gameObject;
		GameObject player = GameCtrl.Player;
		gun = player.GetComponent<MainGuns>();
			
}
	public void Update () {
		UIButton self = gameObject.GetComponent<UIButton>();
		UISprite mine = transform.Find("Gun").GetComponent<UISprite>();
		// Runs every frame, so the button state follows ownership changes: unowned weapons are
		// disabled and greyed at half opacity.
		if (!gun.HaveGuns[index])
		{
			self.isEnabled = false;
			mine.color = new Color(0.23137f, 0.23137f, 0.23137f, 0.5f);
		
		}else{
			self.isEnabled = true;
			mine.color = new Color(1,1, 1, 1);
			}	
		Already = transform.Find("Equip").gameObject;
		bool equipped = false;
		// Only the first three equip slots are checked; any match shows the Equip marker.
		for (int i = 0; i < 3;i++)
				if(gun.EquipGunsNum[i] == index)
				{
			equipped = true;
			Already.SetActive(true);
			break;
				}if(!equipped)
			Already.SetActive(false);
	}
	public void  OnClick (){
		WeaponDetail Detail= DetailObj.GetComponent<WeaponDetail>();
		// The index is set before activation, so the panel opens already pointing at this weapon.
		Detail.index = index;
		DetailObj.SetActive(true);
}}
