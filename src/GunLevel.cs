using UnityEngine; 
[System.Serializable]
/*
	Description:
		This scripts controll level sprite's displaying accoring to FatherShip gun's level
	Usage:
		Attach to level sprite
*/
public class GunLevel:MonoBehaviour{
	UISprite LevelUI;
	MainGuns gun;
	public void Start () {
		LevelUI=GetComponent<UISprite>();
		var player=GameCtrl.Player; 
		gun=player.GetComponent<MainGuns>();
	}
	public void Update () {
		int numb;
		// The atlas index is level plus one. Level 5 maps to sprite 6, so the atlas needs at least
		// UsedGunLevel+2 entries.
		numb=gun.UsedGunLevel+1;//Gun level is from 0 to 5
			LevelUI.spriteName=LevelUI.atlas.spriteList[numb].name;
	}
}
