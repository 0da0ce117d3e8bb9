using UnityEngine; 
[System.Serializable]
/*
	Description:
		This sprite display dist between Exp to next level and max level exp of gun
	Usage:
		Attach to experience sprite
*/
public class GunExp:MonoBehaviour{
	UISprite ExpUI;
	MainGuns gun;
	public void Start () {
		ExpUI=GetComponent<UISprite>();
		var player=GameCtrl.Player; 
		gun=player.GetComponent<MainGuns>();	
	}

	public void Update () {
		// Values above 1 are capped so the bar never overfills. Values below 0 pass through
		// unchanged.
		float value=gun.GetPercent();
		if(value<=1)	
			ExpUI.fillAmount=value;
		else {
			ExpUI.fillAmount=1;
		}
	}
}
