using UnityEngine; 
[System.Serializable]
/*
	Description:
		This scripts control initial sprite of using gun
	Usage:
		Attach to first sprite
*/
public class UseGunSprite: MonoBehaviour{
	public UISprite sprite;//The sprite change according to gun type
	MainGuns gun;//FatherShip's Function
	public void Start () {
		var player=GameCtrl.Player; 
		gun=player.GetComponent<MainGuns>(); 
	}
	public void Update () {
		// Reads the equipped-gun id for the slot in use. A value of -1 hides the sprite.
		int spritenum=gun.EquipGunsNum[gun.UsedGunNum];//check Equiped guns
		if(spritenum==-1){
			sprite.name=null;	
			sprite.enabled=false;
		}
		else 
		{
		    sprite.enabled=true;
			sprite.spriteName=sprite.atlas.spriteList[spritenum].name;
			// A 256-wide atlas entry is shown at half height, so wide and square icons keep their
			// proportions.
			if(sprite.atlas.spriteList[spritenum].outer.width==256)
				sprite.gameObject.transform.localScale=new Vector3(128,50,0);
			else 
				sprite.gameObject.transform.localScale=new Vector3(128,100,0);
		}
	}
}
