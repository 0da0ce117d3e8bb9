/*
 * Drives on-screen HUD elements and the level end screen from the player object reached through
 * GameCtrl.Player. Most components cache a player component in Start, then in every Update set a
 * sprite name, fill amount or position from its current value. Numbers are drawn one decimal place
 * per component. The Money classes also slide their digit along fixed x slots so the leading digit
 * sits leftmost. GameInfo's Start shows the main UI and clears GameCtrl.UnLockGameYes, EndAll
 * hides it and sets the flag, and EndUIStatistics resets static counters in Start and grades them
 * in End.
 */
using UnityEngine;
using UnityScript.Lang;


[System.Serializable]
public class AutoReliveShi : MonoBehaviour
{
	private MainItem item;
	private UISprite Shi;
	public void Start () 
	{
		GameObject p = GameCtrl.Player;
		item=p.GetComponent<MainItem>();
		Shi=gameObject.GetComponent<UISprite>();
	}
	public void Update () 
	{
		int value = item.AutoReLive;
		// The tens digit of the relive count indexes the atlas sprite list directly, so entry 0
		// shows zero; 37 gives index 3. Without a % 10, values of 100 or more give an index above
		// 9.
		int digit = value/10;
		Shi.spriteName=Shi.atlas.spriteList[digit].name; 
	}
}

[System.Serializable]
public class AutoSpeedGe : MonoBehaviour
{
	private MainItem item;
	private UISprite Ge;
	public void Start () 
	{
		GameObject p = GameCtrl.Player;
		item=p.GetComponent<MainItem>();
		Ge=gameObject.GetComponent<UISprite>();
	}
	public void Update () 
	{
		int value = item.TwentyPerSpeed;
		// Units digit of the speed count, paired with AutoSpeedShi for the tens; 24 shows 4 here
		// and 2 there.
		int digit = value%10;
		Ge.spriteName=Ge.atlas.spriteList[digit].name; 
	}
}

[System.Serializable]
public class AutoSpeedShi : MonoBehaviour
{
	private MainItem item;
	private UISprite Shi;
	public void Start () 
	{
		GameObject p = GameCtrl.Player;
		item=p.GetComponent<MainItem>();
		Shi=gameObject.GetComponent<UISprite>();
	}
	public void Update () 
	{
		int value = item.TwentyPerSpeed;
		// No % 10 is applied, so the whole quotient indexes the sprite list; 24 gives 2, and 100
		// or more gives 10 or above.
		int digit = value/10;
		Shi.spriteName=Shi.atlas.spriteList[digit].name; 
	}
}

[System.Serializable]
public class BloodUI : MonoBehaviour
{
	private UISprite blood;
	private Health health;
	public void Start () 
	{
		blood=GetComponent<UISprite>();
		GameObject p = GameCtrl.Player;
		health = p.GetComponent<Health>();
	}
	public void Update () 
	{
		// Fill follows the ratio of health to maximum, capped at 1 when health exceeds the
		// maximum; nothing caps it below 0.
		float per=health.health/health.maxHealth;
		if (per>1)
			per=1;
		blood.fillAmount=per;
	}
}

[System.Serializable]
public class EndAll : MonoBehaviour
{
	public void Start () 
	{
		// Runs once when this object starts: hides the three UI roots, then clears the dead flag
		// and refills health so the player is alive on the end screen.
		GameCtrl.MainUI.SetActive(false);
		GameCtrl.StoreUI.SetActive(false);
		GameCtrl.EquipUI.SetActive(false);
		GameObject p = GameCtrl.Player;
		Health health = p.GetComponent<Health>();
		health.dead=false;
		health.health=health.maxHealth;
		
		GameCtrl.UnLockGameYes=true;
		// string.Compare returns 0 only for equal names, so the unlock call happens only in the
		// scene named Lv2_2a.
		if (string.Compare(Application.loadedLevelName,"Lv2_2a")==0)
			GameCtrl.UnLockLevel(Application.loadedLevelName);
		// Needs one active AiSpawnerManager in the scene; it is cleared first and then
		// deactivated.
		AiSpawnerManager amng=(AiSpawnerManager)FindObjectOfType(typeof(AiSpawnerManager));
		amng.clear();
		amng.gameObject.SetActive(false);
	}
}

[System.Serializable]
public class EndUIStatistics : MonoBehaviour
{
	/// <summary>
	/// Per-level targets set in the inspector; End divides each counter by its target to get the
	/// ratio that Grade ranks.
	/// </summary>
	public int MaxMonsterAmount;
	public int MaxCompleteTime;
	public int MaxHurtData;
	public int MaxGetMoney;
	public int MaxDestroyBox;
	
	public UILabel MonsterLable;
	public UILabel CompleteTimeLable;
	public UILabel HurtDataLable;
	public UILabel GetMoneyLable;
	public UILabel DestroyBoxLable;
	
	public UISprite MonsterSprite;
	public UISprite CompleteTimeSprite;
	public UISprite HurtDataSprite;
	public UISprite GetMoneySprite;
	public UISprite DestroyBoxSprite;
	public UISprite TotalSprite;
	
	/// <summary>
	/// Static, so one set of counts is shared by every instance and reachable without a reference;
	/// Start zeroes all but CompleteTime, which instead stores the start time in whole seconds.
	/// </summary>
	[System.NonSerialized] public static int MonsterAmount;
	[System.NonSerialized] public static int CompleteTime;
	[System.NonSerialized] public static int HurtData;
	[System.NonSerialized] public static int GetMoney;
	[System.NonSerialized] public static int DestroyBox;
	
	[System.NonSerialized] public static int MonsterJudge;
	[System.NonSerialized] public static int CompleteTimeJudge;
	[System.NonSerialized] public static int HurtDataJudge;
	[System.NonSerialized] public static int GetMoneyJudge;
	[System.NonSerialized] public static int DestroyBoxJudge;
	
	/// <summary>
	/// CheckPoint is where Start respawns the player, and CameraTrans is the pose copied onto the
	/// main camera.
	/// </summary>
	public Transform CheckPoint;
	public Transform CameraTrans;
	
	public void Start()
	{
		MonsterAmount=0;
		HurtData=0;
		GetMoney=0;
		DestroyBox=0;
		CompleteTime=(int)Time.time;
		// Requires an object tagged MainCamera; its position and rotation are copied from
		// CameraTrans.
		GameObject mainCamera = GameObject.FindWithTag("MainCamera");
		mainCamera.transform.position=CameraTrans.position;
		mainCamera.transform.rotation=CameraTrans.rotation;
		GameObject player=GameCtrl.Player;
		// The checkpoint is set before OnSignal, so the respawn uses this level's start point.
		SpawnAtCheckpoint spawn=player.GetComponent<SpawnAtCheckpoint>();
		spawn.checkpoint=CheckPoint;
		spawn.OnSignal();
		// Calling Start directly reruns the move controller's setup in this frame, after the
		// respawn.
		PlayerMoveController mc=player.GetComponent<PlayerMoveController>();
		mc.Start();
		
	}
	/// <summary>
	/// Maps a ratio to 1 (best) through 5: 1 at or above 1.0, then 2, 3 and 4 for each 0.1 band
	/// down to 0.7, and 5 below 0.7 or for NaN, since every comparison with NaN is false. Example:
	/// 45 kills against a target of 50 is 0.9, grade 2.
	/// </summary>
	private int Grade(float percent)
	{
		if (percent>=1)
				return 1;
			if (percent<1 && percent>=.9f)
				return 2;
			if (percent<.9f && percent>=.8f)
				return 3;
			if (percent<.8f && percent>=.7f)
				return 4;
			return 5;
	}
	public void End()
	{
		// total sums one score from 1 to 5 for each of the five rows and is averaged at the end;
		// lower is better.
		float total=0;
		MonsterLable.text=MonsterAmount.ToString();
		float percent = 0;
		// parseFloat turns both ints into floats so the division keeps the fraction; 0 over a zero
		// target gives NaN and grade 5, while a positive count over a zero target gives infinity
		// and grade 1.
		percent = UnityBuiltins.parseFloat(MonsterAmount)/UnityBuiltins.parseFloat(MaxMonsterAmount);
		int monsterGrade=Grade(percent);
		if (monsterGrade==1)
			MonsterSprite.spriteName="end_S";
		else if (monsterGrade==2)
			MonsterSprite.spriteName="end_A";
		else if (monsterGrade==3)
			MonsterSprite.spriteName="end_B";
		else if (monsterGrade==4)
			MonsterSprite.spriteName="end_C";
		else if (monsterGrade==5)
			MonsterSprite.spriteName="end_D";
		// Grade is called again here with the same percent, so this adds the same value as
		// monsterGrade.
		total+=Grade(percent);
		
		HurtDataLable.text=HurtData.ToString();
		percent = UnityBuiltins.parseFloat(HurtData)/UnityBuiltins.parseFloat(MaxHurtData);
		// This row is inverted: a ratio below 0.7 gives grade 5, shows end_S and adds 1, while
		// reaching the target shows end_D and adds 5. Example: 30 against a target of 100 scores
		// S.
		int hurtGrade=Grade(percent);
		if (hurtGrade==5)
		{
			HurtDataSprite.spriteName="end_S";
			total+=1;
		}
		else if (hurtGrade==4)
		{
			HurtDataSprite.spriteName="end_A";
			total+=2;
		}
		else if (hurtGrade==3)
		{
			HurtDataSprite.spriteName="end_B";
			total+=3;
		}
		else if (hurtGrade==2)
		{
			HurtDataSprite.spriteName="end_C";
			total+=4;
		}
		else if (hurtGrade==1)
		{
			HurtDataSprite.spriteName="end_D";
			total+=5;
		}
	
		GetMoneyLable.text=GetMoney.ToString();
		// Same mapping as the kill row: reaching the target shows end_S and adds 1 to total.
		percent = UnityBuiltins.parseFloat(GetMoney)/UnityBuiltins.parseFloat(MaxGetMoney);
		int moneyGrade=Grade(percent);
		if (moneyGrade==1)
			GetMoneySprite.spriteName="end_S";
		else if (moneyGrade==2)
			GetMoneySprite.spriteName="end_A";
		else if (moneyGrade==3)
			GetMoneySprite.spriteName="end_B";
		else if (moneyGrade==4)
			GetMoneySprite.spriteName="end_C";
		else if (moneyGrade==5)
			GetMoneySprite.spriteName="end_D";
		total+=Grade(percent);
		
		DestroyBoxLable.text=DestroyBox.ToString();
		percent = UnityBuiltins.parseFloat(DestroyBox)/UnityBuiltins.parseFloat(MaxDestroyBox);
		int boxGrade=Grade(percent);
		// The crate branches add the same grade value that Grade gives, so they behave like the
		// gold and kill rows.
		if (boxGrade==1)
		{
			DestroyBoxSprite.spriteName="end_S";
			total+=1;
		}
		else if (boxGrade==2)
		{
			DestroyBoxSprite.spriteName="end_A";
			total+=2;
		}
		else if (boxGrade==3)
		{
			DestroyBoxSprite.spriteName="end_B";
			total+=3;
		}
		else if (boxGrade==4)
		{
			DestroyBoxSprite.spriteName="end_C";
			total+=4;
		}
		else if(boxGrade==5)
		{
			DestroyBoxSprite.spriteName="end_D";
			total+=5;
		}
			
		// Elapsed time is measured from the truncated Time.time stored in Start. The sprite
		// mapping and its share of the total are inverted, so a shorter run ranks better.
		percent = UnityBuiltins.parseFloat(Time.time-CompleteTime)/UnityBuiltins.parseFloat(MaxCompleteTime);
		// Example: 100 s elapsed against a 200 s target is 0.5, grade 5, end_S, and adds 6 - 5 = 1
		// to total.
		int timeGrade=Grade(percent);
		if (timeGrade==5)
			CompleteTimeSprite.spriteName="end_S";
		else if (timeGrade==4)
			CompleteTimeSprite.spriteName="end_A";
		else if (timeGrade==3)
			CompleteTimeSprite.spriteName="end_B";
		else if (timeGrade==2)
			CompleteTimeSprite.spriteName="end_C";
		else if (timeGrade==1)
			CompleteTimeSprite.spriteName="end_D";
		total+=6-timeGrade;
		// Splits elapsed seconds into hours, minutes and seconds; 3725 s gives 1, 2 and 5, shown
		// as 01:02:05. Hours are not wrapped, so 100 hours or more show three digits.
		int r_hour = (int)((Time.time-CompleteTime)/3600);
		int r_min = (int)((Time.time-CompleteTime)/60)%60;
		int r_s = (int)((Time.time-CompleteTime)%60);
		string strhour;
		string strmin; 
		string strs;
		// Each part is padded to two digits by prefixing 0 when it is 9 or less.
		if (r_hour>9)
			strhour=r_hour.ToString();
		else
			strhour="0"+r_hour.ToString();
		if (r_min>9)
			strmin=r_min.ToString();
		else
			strmin="0"+r_min.ToString();
		if (r_s>9)
			strs=r_s.ToString();
		else
			strs="0"+r_s.ToString();
			
		CompleteTimeLable.text=strhour+ ":" +strmin+ ":" +strs;
		
		// The thresholds apply to the mean of the five scores; rows scoring 1, 2, 2, 1 and 3 sum
		// to 9, average 1.8, show end_S and pass 1 to JudgeLevel.
		total/=5;
		if (total<2)
		{
			TotalSprite.spriteName="end_S";
			GameCtrl.JudgeLevel(Application.loadedLevelName,1);
		}	
		else if (total>=2 && total<3)
		{
			TotalSprite.spriteName="end_A";
			GameCtrl.JudgeLevel(Application.loadedLevelName,2);
		}	
		else if (total>=3 && total<4)
		{
			TotalSprite.spriteName="end_B";
			GameCtrl.JudgeLevel(Application.loadedLevelName,3);
		}	
		else if (total>=4 && total<5)
		{
			TotalSprite.spriteName="end_C";
			GameCtrl.JudgeLevel(Application.loadedLevelName,4);
		}	
		else if (total>=5)
		{
			TotalSprite.spriteName="end_D";
			GameCtrl.JudgeLevel(Application.loadedLevelName,5);
		}	
	}
}

[System.Serializable]
public class GameInfo : MonoBehaviour
{
	/// <summary>
	/// Obj carries an animation and a UILabel; SetPosition shows it and Update hides it again after
	/// 1.5 seconds.
	/// </summary>
	public GameObject Obj;
	private bool SetAlready;
	private float time;
	private Vector3 position;
	
	/// <summary>
	/// Anchors a popup text at a world position: records the time for the timeout, restarts the
	/// animation from its start by stopping it first, and sets the label. A second call while one
	/// is showing replaces the position, text and timer.
	/// </summary>
	public void SetPosition(Vector3 pos,string str)
	{ 
		position=pos;
		SetAlready=true;
		time=Time.time;
		Obj.SetActive(true);
		Obj.animation.Stop();
		Obj.animation.Play();
		UILabel ulb=Obj.GetComponent<UILabel>();
		ulb.text=str;
	}
	public void Start()
	{
		// Mirrors EndAll for a level start: shows the main UI, refills health, clears the dead
		// flag and clears UnLockGameYes.
		GameCtrl.MainUI.SetActive(true);
		Obj.SetActive(false);
		SetAlready=false;
		GameObject p = GameCtrl.Player;
		Health health = p.GetComponent<Health>();
		health.dead=false;
		health.health=health.maxHealth;
		
		GameCtrl.UnLockGameYes=false;
	}
	public void Update()
	{
		// Each frame projects the world point through the main camera to screen pixels, then back
		// into the UI camera's world space, so the popup follows the point as the main camera
		// moves.
		if (SetAlready)
		{
			Vector3 v=Camera.main.WorldToScreenPoint(position);
			// Zeroing z drops the main camera's depth before the point is converted for the UI
			// camera.
			v.z=0;
			Vector3 v0=UICamera.currentCamera.ScreenToWorldPoint(v);
			transform.position=v0;
			// The timeout is measured from the SetPosition call, not from the animation's length.
			if (Time.time-time>1.5f)
			{
				Obj.SetActive(false);
				SetAlready=false;	
			}	
		}
	}
}

[System.Serializable]
public class MainExpUI : MonoBehaviour
{
	private UISprite ExpUI;
	private MainExp Exp;
	public void Start()
	{
		ExpUI=GetComponent<UISprite>();
		GameObject p=GameCtrl.Player;
		Exp=p.GetComponent<MainExp>();
	}
	
	public void Update()
	{
		// GetPercent is capped at 1; no lower bound is applied.
		float per = Exp.GetPercent();
		if (per>1)
			per=1;
		ExpUI.fillAmount=per;	
	}
}

[System.Serializable]
public class MainHpBai : MonoBehaviour
{
	private Health Hp;
	private UISprite HpBai;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Hp=p.GetComponent<Health>();
		HpBai=gameObject.GetComponent<UISprite>();
	}
	public void Update()
	{
		// The cast truncates health toward zero, and % 10 keeps only the hundreds place: 257.8
		// shows 2 here, 5 in MainHpShi and 7 in MainHpGe, and 1257 also shows 2 here.
		int value = (int)Hp.health;
		int digit = (value/100)%10;
		HpBai.spriteName=HpBai.atlas.spriteList[digit].name; 
	}
}

[System.Serializable]
public class MainHpGe : MonoBehaviour
{
	private Health Hp;
	private UISprite HpGe;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Hp=p.GetComponent<Health>();
		HpGe=gameObject.GetComponent<UISprite>();
	}
	public void Update()
	{
		// Units digit of the truncated health, paired with MainHpShi and MainHpBai.
		int value = (int)Hp.health;
		int digit = value%10;
		HpGe.spriteName=HpGe.atlas.spriteList[digit].name; 
	}
}

[System.Serializable]
public class MainHpShi : MonoBehaviour
{
	private Health Hp;
	private UISprite HpShi;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Hp=p.GetComponent<Health>();
		HpShi=gameObject.GetComponent<UISprite>();
	}
	public void Update()
	{
		int value = (int)Hp.health;
		int digit = (value/10)%10;
		HpShi.spriteName=HpShi.atlas.spriteList[digit].name; 
	}
}

[System.Serializable]
public class MainLevelGe : MonoBehaviour
{
	private MainExp Exp;
	private UISprite LvGe;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Exp=p.GetComponent<MainExp>();
		LvGe=gameObject.GetComponent<UISprite>();
	}
	public void Update()
	{
		// The shown level is level + 1, so level 0 reads as 1; level 9 shows as 1 in MainLevelShi
		// and 0 here.
		int value = Exp.level+1;
		int digit = value%10;
		LvGe.spriteName=LvGe.atlas.spriteList[digit].name; 
	}
}

[System.Serializable]
public class MainLevelShi : MonoBehaviour
{
	private MainExp Exp;
	private UISprite LvShi;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Exp=p.GetComponent<MainExp>();
		LvShi=gameObject.GetComponent<UISprite>();
	}
	public void Update()
	{
		int value = Exp.level+1;
		// No % 10 is applied, so from a shown level of 100 the index passes 9.
		int digit = value/10;
		LvShi.spriteName=LvShi.atlas.spriteList[digit].name; 
	}
}

[System.Serializable]
public class Money0 : MonoBehaviour
{
	/// <summary>
	/// These are the x slots for digit sprites, from pos[0] = -60 to pos[9] = 93 in steps of 17.
	/// </summary>
	private Array pos=new Array(10);
	private MainItem Item;
	private UISprite Gold;

	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
		
		// Fills the slots -60, -43, -26 and so on; Update picks slot count-1, so the units digit
		// moves right as the number grows.
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}
	}
	/// <summary>
	/// Counts decimal digits by multiplying a power of ten until it exceeds num: 0 to 9 give 1, and
	/// 345 gives 3. Any num of 0 or below also gives 1.
	/// </summary>
	public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		
		return i;
	}

	public void Update()
	{
		int value = Item.Money;
		
		int digit = value%10;
		// The sprite index is digit + 1, so entry 0 of the atlas list is skipped and entry 1 shows
		// zero.
		Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
		int count = GetCount(value);
		// The units digit goes to slot count-1: for 5 it sits at -60, and for 345 it is at pos[2]
		// = -26, with the higher digits to its left.
		gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-1]),0,0);
	}
}

[System.Serializable]
public class Money1 : MonoBehaviour
{
	/// <summary>
	/// Nine slots with the same -60 + 17i spacing as Money0.
	/// </summary>
	private Array pos=new Array(9);
	private MainItem Item;
	private UISprite Gold;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
	
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}
	}
	public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		return i;
	}
	public void Update()
	{
		int value = Item.Money;
		int digit = (value/10)%10;
		int count = GetCount(value);
		// With fewer than two digits there is no tens digit, so the sprite is moved off to x =
		// -1000 rather than deactivated.
		if (count>1)
		{
			Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
			// This is slot count-2, one step left of the units digit. For example, with 345 it is
			// pos[1] = -43.
			gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-2]),0,0);
		}
		else
			gameObject.transform.localPosition=new Vector3(-1000,0,0);
	}
}

[System.Serializable]
public class Money2 : MonoBehaviour
{
	private Array pos=new Array(9);
	private MainItem Item;
	private UISprite Gold;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
		
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}	
	}
		public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		return i;
	}
	/// <summary>
	/// Shows the hundreds digit only for three or more digits. It sits at pos[count-3].
	/// </summary>
	public void Update()
	{
		int value = Item.Money;
		// For 345, count is 3 and the digit 3 sits at pos[0] = -60, the leftmost slot.
		int digit = (value/100)%10;
		int count = GetCount(value);
		if (count>2)
		{
			Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
			gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-3]),0,0);
		}
		else
			gameObject.transform.localPosition=new Vector3(-1000,0,0);
	}
}

[System.Serializable]
public class Money3 : MonoBehaviour
{
	private Array pos=new Array(9);
	private MainItem Item;
	private UISprite Gold;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
			
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}	
	}
	public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		return i;
	}
	/// <summary>
	/// Shows the thousands digit for four or more digits, at pos[count-4].
	/// </summary>
	public void Update()
	{
		int value = Item.Money;
		// For 12345, the thousands digit is 2 and sits at pos[1] = -43.
		int digit = (value/1000)%10;
		int count = GetCount(value);
		if (count>3)
		{
			Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
			gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-4]),0,0);
		}
		else
			gameObject.transform.localPosition=new Vector3(-1000,0,0);
	}
}

[System.Serializable]
public class Money4 : MonoBehaviour
{
	private Array pos=new Array(9);
	private MainItem Item;
	private UISprite Gold;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
			
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}	
	}
	public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		return i;
	}
	/// <summary>
	/// Shows the ten-thousands digit for five or more digits, at pos[count-5].
	/// </summary>
	public void Update()
	{
		int value = Item.Money;
		// Each higher class reads the digit at the 10^N place and uses slot count-(N+1), so the
		// leading digit always lands at pos[0].
		int digit = (value/10000)%10;
		int count = GetCount(value);
		if (count>4)
		{
			Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
			gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-5]),0,0);
		}
		else
			gameObject.transform.localPosition=new Vector3(-1000,0,0);
	}
}

[System.Serializable]
public class Money5 : MonoBehaviour
{
	private Array pos=new Array(9);
	private MainItem Item;
	private UISprite Gold;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
		
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}	
	}
	public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		return i;
	}
	public void Update()
	{
		int value = Item.Money;
		int digit = (value/100000)%10;
		int count = GetCount(value);
		// Visible from 100000 upward; with exactly six digits this digit leads at pos[0].
		if (count>5)
		{
			Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
			gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-6]),0,0);
		}
		else
			gameObject.transform.localPosition=new Vector3(-1000,0,0);
	}
}

[System.Serializable]
public class Money6 : MonoBehaviour
{
	private Array pos=new Array(9);
	private MainItem Item;
	private UISprite Gold;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
		
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}	
	}
	public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		return i;
	}
	public void Update()
	{
		int value = Item.Money;
		int digit = (value/1000000)%10;
		int count = GetCount(value);
		// Visible from one million upward; for 1234567 this digit is 1 at pos[0].
		if (count>6)
		{
			Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
			gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-7]),0,0);
		}
		else
			gameObject.transform.localPosition=new Vector3(-1000,0,0);
	}
}

[System.Serializable]
public class Money7 : MonoBehaviour
{
	private Array pos=new Array(9);
	private MainItem Item;
	private UISprite Gold;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
		
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}	
	}
	public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		return i;
	}
	public void Update()
	{
		int value = Item.Money;
		int digit = (value/10000000)%10;
		int count = GetCount(value);
		// Needs eight or more digits; 12345678 puts 1 here at pos[0] and 8 at Money0's pos[7] =
		// 59.
		if (count>7)
		{
			Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
			gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-8]),0,0);
		}
		else
			gameObject.transform.localPosition=new Vector3(-1000,0,0);
	}
}

[System.Serializable]
public class Money8 : MonoBehaviour
{
	private Array pos=new Array(9);
	private MainItem Item;
	private UISprite Gold;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
		
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}	
	}
	public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		return i;
	}
	public void Update()
	{
		int value = Item.Money;
		int digit = (value/100000000)%10;
		int count = GetCount(value);
		// Needs nine or more digits; count-9 is 0 for a nine-digit amount, so this digit then
		// leads.
		if (count>8)
		{
			Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
			gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-9]),0,0);
		}
		else
			gameObject.transform.localPosition=new Vector3(-1000,0,0);
	}
}

[System.Serializable]
public class Money9 : MonoBehaviour
{
	private Array pos=new Array(9);
	private MainItem Item;
	private UISprite Gold;
	public void Start()
	{
		GameObject p = GameCtrl.Player;
		Item=p.GetComponent<MainItem>();
		Gold=gameObject.GetComponent<UISprite>();
		
		for(int i=0;i<pos.length;i++)
		{
			pos[i]=-60+17*i;
		}	
	}
	public int GetCount(int num)
	{
		int i=0;
		int countnum=1;
		while(true)
		{
			i+=1;
			countnum*=10;
			if (countnum>num)
				break;
		}
		return i;
	}
	public void Update()
	{
		int value = Item.Money;
		// Reads the 10^9 place; int holds at most ten decimal digits, so this is the highest place
		// any Money class shows.
		int digit = (value/1000000000)%10;
		int count = GetCount(value);
		if (count>9)
		{
			Gold.spriteName=Gold.atlas.spriteList[digit+1].name;
			gameObject.transform.localPosition=new Vector3(System.Convert.ToSingle(pos[count-10]),0,0);
		}
		else
			gameObject.transform.localPosition=new Vector3(-1000,0,0);
	}
}
