/*
 * Drives the second gun-slot button. Each frame it shows the slot's gun icon and lets a touch on
 * the button switch to that gun. Holding the button for more than 2.5 seconds opens the gun
 * information screen. It also fills a ring with either the reload cooldown or the remaining
 * bullets. Start must run first, since it caches MainGuns and converts the button's transform into
 * the screen rectangle that Update hit-tests.
 */
using UnityEngine; 
[System.Serializable]
/*
Description:
	This gun control corresponding button
Usage:
	Attach to sprite of button
Help:
	1. Short click in BlackScene to select gun
	2. Long click in BlackScene to open drivebot gun's imformation
*/
public class EZGun2Sprite:MonoBehaviour{
	public UISprite sprite;
	public Transform RectTrans;
	public UISprite DelayProcess;
	MainGuns gun;
	Rect rect;
	float time;
	bool ButtonDown=false;
	WeaponGuns weapon;
	WeaponGunsMax weaponMax;
	public void Start () {
		var player=GameCtrl.Player; 
		gun=player.GetComponent<MainGuns>();
		// Positions are scaled against a 720-pixel-high layout, with the origin moved from screen
		// centre to top-left; e.g. on 1280x720 a local x of -600 gives rect.x = -600 + 640 = 40.
		var uiscale=Screen.height/720f;
		rect.x=RectTrans.localPosition.x*uiscale+(Screen.width/2);
		rect.y= -RectTrans.localPosition.y*uiscale+(Screen.height/2);
		rect.xMax=rect.x+RectTrans.localScale.x*uiscale;
		rect.yMax=rect.y+RectTrans.localScale.y*uiscale;
	}

	public void Update () {
		if(GameCtrl.UnLockGameYes)return;
		int spritenum=gun.EquipGunsNum[1];
		if(spritenum==-1){
			sprite.name=null;	
			sprite.enabled=false;
		}
		else {
			sprite.enabled=true;
			sprite.spriteName=sprite.atlas.spriteList[spritenum].name;
		if(sprite.atlas.spriteList[spritenum].outer.width==256)
		sprite.gameObject.transform.localScale=new Vector3(128,50,0);
		else sprite.gameObject.transform.localScale=new Vector3(128,100,0);}
		if(gun.EquipedGuns[1]){
			// Runs whenever either cache is empty; WeaponGunsMax is only looked up when the
			// equipped gun has no WeaponGuns child.
			if(weapon==null||weaponMax==null)
			{
				weapon=gun.EquipedGuns[1].GetComponentInChildren<WeaponGuns>();
				if(weapon==null)weaponMax=gun.EquipedGuns[1].GetComponentInChildren<WeaponGunsMax>();
			}
			int tc = Input.touchCount;
			if (tc > 0) {
				for (int i= 0; i < tc; i++) {
					Touch touch=Input.GetTouch(i);
					// Touch y is flipped to a top-down axis so it matches the rectangle built in
					// Start.
					Vector2 touchPos= new Vector2(touch.position.x, -touch.position.y + Screen.height);
					if(rect.Contains(touchPos)){
						gun.ChangeUseGun(1);
						if(!ButtonDown){
							time=Time.time;
							ButtonDown=true;
						}
						if(ButtonDown&&!((Time.time-time)<=2.5f)){
							gun.ChangeGunIndex=1;
							ButtonDown=false;
							time=Time.time;
							GameCtrl.EquipUI.SetActive(true);
							GameObject gunImf=GameObject.Find("Camera/Anchor/Panel/GunType");
							TotalType GunType=gunImf.GetComponent<TotalType>();
							if(weapon)
								GunType.SetType(weapon.mType);
								else if(weaponMax)GunType.SetType(weaponMax.mType);
							GameCtrl.MainUI.SetActive(false);
						}
						break;
					}
					// The hold timer restarts only when no touch at all is on the button.
					if(i==tc-1)time=Time.time;
				}
			}
			else time=Time.time;
			if(weapon)
			if(weapon.mWeaponDelaying){
				sprite.color=new Color(59.0f/255,59.0f/255,59.0f/255,0.5f);
				// With mDelayingTime 1 and mWeaponTime 4 the ring is filled to 1 - 0.25 = 0.75.
				var delayTime=weapon.mDelayingTime/weapon.mWeaponTime;
				DelayProcess.fillAmount=1-delayTime;					
			}	
			else {
				sprite.color=new Color(1,1,1,1);
				var fillAmount=weapon.GetBulletPer();
				DelayProcess.fillAmount=fillAmount;	
			}
			else if(weaponMax)
			if(weaponMax.mWeaponDelaying){
				sprite.color=new Color(59.0f/255,59.0f/255,59.0f/255,0.5f);
				var delayTime1=weaponMax.mDelayingTime/weaponMax.mWeaponTime;
				DelayProcess.fillAmount=1-delayTime1;					
			}	
			else {
				sprite.color=new Color(1,1,1,1);
				var fillAmount1=weaponMax.GetBulletPer();
				DelayProcess.fillAmount=fillAmount1;	
			}
		}
	}
}
