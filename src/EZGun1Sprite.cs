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
public class EZGun1Sprite:MonoBehaviour{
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
		GameCtrl.EquipUI.SetActive(false);
		// Layout was built for a 720-pixel-high screen, so sizes scale by screen height. At 1080
		// high, uiscale is 1.5.
		var uiscale=Screen.height/720f;
		// Builds a screen rect with y measured downward from the top: the local position is offset
		// from screen centre and the local scale is taken as the button size in pixels.
		rect.x=RectTrans.localPosition.x*uiscale+(Screen.width/2);
		rect.y= -RectTrans.localPosition.y*uiscale+(Screen.height/2);
		rect.xMax=rect.x+RectTrans.localScale.x*uiscale;
		rect.yMax=rect.y+RectTrans.localScale.y*uiscale;
	}

	public void Update () {
		if(GameCtrl.UnLockGameYes)return;
		// A value of -1 marks an empty slot. Any other value indexes the atlas sprite list
		// directly.
		int spritenum=gun.EquipGunsNum[0];
		if(spritenum==-1){
			sprite.name=null;	
			sprite.enabled=false;
		}
		else {
			sprite.enabled=true;
			sprite.spriteName=sprite.atlas.spriteList[spritenum].name;
			// A 256-wide atlas entry is shown at half height, so wide and square gun icons keep
			// their proportions.
			if(sprite.atlas.spriteList[spritenum].outer.width==256)
				sprite.gameObject.transform.localScale=new Vector3(128,50,0);
			else 
				sprite.gameObject.transform.localScale=new Vector3(128,100,0);
		}
		// Keys 1 to 3 pick a slot only when a gun is equipped there.
		if(Input.GetKeyDown("1")){
			if(gun.EquipedGuns[0])gun.ChangeUseGun(0);
		}
		else if(Input.GetKeyDown("2")){
			if(gun.EquipedGuns[1])gun.ChangeUseGun(1);
		}
		else if(Input.GetKeyDown("3")){
			if(gun.EquipedGuns[2])gun.ChangeUseGun(2);
		}
		if(gun.EquipedGuns[0]){
			// Only the first lookup runs once WeaponGuns is found. weaponMax is searched only when
			// no WeaponGuns exists.
			if(weapon==null||weaponMax==null){
				weapon=gun.EquipedGuns[0].GetComponentInChildren<WeaponGuns>();
				if(weapon==null)weaponMax=gun.EquipedGuns[0].GetComponentInChildren<WeaponGunsMax>();
			}
			int tc = Input.touchCount;
			if (tc > 0) {
				for (int i= 0; i < tc; i++) {
					Touch touch=Input.GetTouch(i);
					// Touch y counts up from the bottom, so it is flipped to match the top-down
					// rect.
					Vector2 touchPos= new Vector2(touch.position.x, -touch.position.y + Screen.height);
					if(rect.Contains(touchPos)){
						// Any touch inside the button selects this gun at once, long press or not.
						gun.ChangeUseGun(0);
						
						if(!ButtonDown){
							time=Time.time;
							ButtonDown=true;
						}
						// Fires once the touch has lasted more than 2.5 s. Resetting time and
						// ButtonDown lets it fire again after another 2.5 s.
						if(ButtonDown&&!((Time.time-time)<=2.5f)){//Long click
							gun.ChangeGunIndex=0;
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
						break;//No other button will be preesed at the same time
					}
					// The hold timer restarts only when no touch at all is on the button.
					if(i==tc-1)time=Time.time;//Cancel long click when no touch here
				}
			}
			else time=Time.time;//Cancel long click when no touch here
			if(weapon)
			if(weapon.mWeaponDelaying){//Sprite color change when delay
				sprite.color=new Color(59.0f/255,59.0f/255,59.0f/255,0.5f);
				// The ring fills as the delay runs out. With 1 s of a 4 s delay gone, delayTime is
				// 0.25 and fillAmount is 0.75.
				var delayTime=weapon.mDelayingTime/weapon.mWeaponTime;
				DelayProcess.fillAmount=1-delayTime;//Cricular change	
			}	
			else {//Change when not delay
				sprite.color=new Color(1,1,1,1);
				// Outside the delay the ring shows the remaining bullets as a fraction.
				var fillAmount=weapon.GetBulletPer();
				DelayProcess.fillAmount=fillAmount;	
			}
			else if(weaponMax)
			if(weaponMax.mWeaponDelaying){//Sprite color change when delay
				sprite.color=new Color(59.0f/255,59.0f/255,59.0f/255,0.5f);
				var delayTime1=weaponMax.mDelayingTime/weaponMax.mWeaponTime;
				DelayProcess.fillAmount=1-delayTime1;//Cricular change	
			}	
			else {
				sprite.color=new Color(1,1,1,1);
				var fillAmount1=weaponMax.GetBulletPer();
				DelayProcess.fillAmount=fillAmount1;	
			}
		}
	}
}
