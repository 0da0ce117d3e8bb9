/*
 * Static game state shared across scenes. Awake finds the player, camera and UI panels once and
 * keeps them alive across scene loads. The class holds level unlock flags, per-level judgements,
 * weapon tables and sign-up flags. SaveAll writes this state plus the player's health, experience,
 * items and guns to PlayerPrefsX under fixed keys, and ReadAll reads the same keys back in the
 * same element order. Awake must run first because both methods read components off Player; Start
 * then loads the saved data or, when none is found, saves the fresh defaults. Pay-code messages
 * are turned into rewards, and each ends in a save.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GameCtrl : MonoBehaviour
{
	/// <summary>
	/// Index i true means level i is open, and Start forces index 0 open. The name-based helpers
	/// below touch only indices 0 to 7.
	/// </summary>
	public static bool[] LockLevel = new bool[15];
	/// <summary>
	/// Each level gets five weapon index slots, and -1 marks an empty slot.
	/// </summary>
	public static UnityScript.Lang.Array[] WeaponIndexForLv = new UnityScript.Lang.Array[15];
	/// <summary>
	/// A value of 0 means no judgement is recorded; JudgeLevel keeps the smallest nonzero value.
	/// </summary>
	public static int[] LevelJudge = new int[15];
	public static int GameState;	
	public static GameObject Player;
	public static GameObject MainCamera;	
	public static GameObject DiedUIObj;	
	public static String WitchLevel;
	public static GameObject MainUI;
	public static GameObject StoreUI;
	public static GameObject EquipUI;
	
	public static UILabel Mission;
	public static TotalType StoreType;
	
	public static int Year;
	public static int Month;
	public static int Day;
	
	public static String PayCode;
	
	public static GameObject ActiveGameObj;
	public static AiSpawnerManager ActiveGameAiMan;
	public static WeaponDetail RMBForBuyDetail;
	public static bool UnLockGameYes = false;
	/// <summary>
	/// GameLocked starts true, is saved and loaded, and activeLevel sets it false.
	/// </summary>
	public static bool GameLocked = true;
	/// <summary>
	/// A value of -1 means no time is recorded yet. Update stores Time.time here once, on the first
	/// frame outside the Lv0 scenes while GameLocked is true.
	/// </summary>
	public static float GameTotalTime = -1.0f;
	
	/// <summary>
	/// Returns true for any index; the index is never read.
	/// </summary>
	static public bool FindWeapons(int index)
	{
		return true;
	}
		
	/// <summary>
	/// Seven flags that Awake clears and that are saved and loaded with the rest of the state.
	/// </summary>
	public static bool[] SignUp = new bool[7];

	/// <summary>
	/// Player must be set and must carry Health, MainExp, MainItem and MainGuns. The array layout
	/// under each key must match the indices ReadAll uses.
	/// </summary>
	public static void SaveAll()
	{		
		PlayerPrefsX.SetBoolArray("LockLevel", LockLevel);
		PlayerPrefsX.SetIntArray("LevelJudge", LevelJudge);
		PlayerPrefsX.SetBoolArray("GameLock", new bool[] { GameLocked });
		Health health = Player.GetComponent<Health>();
		// Stored as [current, max]; ReadAll reads back only index 1.
		PlayerPrefsX.SetFloatArray("Health", new float[] { health.health, health.maxHealth });
		MainExp exp = Player.GetComponent<MainExp>();
		PlayerPrefsX.SetIntArray("MainExp", new int[] { exp.level, exp.ExpNow });	
		MainItem item = Player.GetComponent<MainItem>();
		PlayerPrefsX.SetIntArray("MainItem", new int[] { item.TwentyPerHp, item.TwentyPerSpeed,
									item.AutoReLive, item.Money });
		MainGuns maingun = Player.GetComponent<MainGuns>();
		PlayerPrefsX.SetIntArray("EquipGunsNum", maingun.EquipGunsNum);		
		PlayerPrefsX.SetIntArray("UsedGunNum", new int[] { maingun.UsedGunNum });	
		PlayerPrefsX.SetBoolArray("HaveGuns", maingun.HaveGuns);
		PlayerPrefsX.SetBoolArray("SignUp", GameCtrl.SignUp);
		PlayerPrefsX.SetIntArray("NowDate", new int[] { GameCtrl.Year, GameCtrl.Month, GameCtrl.Day });
	}
	/// <summary>
	/// Returns false before changing anything when LockLevel holds one element or fewer, and Start
	/// treats that as no save. Past that check it indexes every other key's array directly, so each
	/// must hold the elements SaveAll wrote.
	/// </summary>
	public static bool ReadAll()
	{					
		bool[] lockLv = PlayerPrefsX.GetBoolArray("LockLevel");
		
		if(lockLv.Length > 1)
		{			
			LockLevel = lockLv;	
		}	
		else
		{						
			return false;
		}	
		LevelJudge = PlayerPrefsX.GetIntArray("LevelJudge");
		bool[] gameLock = PlayerPrefsX.GetBoolArray("GameLock");
		GameLocked = gameLock[0];
				
		float[] health = PlayerPrefsX.GetFloatArray("Health");
		Health mainHealth = Player.GetComponent<Health>();
		mainHealth.maxHealth = health[1];
		int[] exp = PlayerPrefsX.GetIntArray("MainExp");
		MainExp mainExp = Player.GetComponent<MainExp>();
		mainExp.level = exp[0];
		mainExp.ExpNow = exp[1];
		int[] item = PlayerPrefsX.GetIntArray("MainItem");
		MainItem mainItem = Player.GetComponent<MainItem>();
		mainItem.TwentyPerHp = item[0];
		mainItem.TwentyPerSpeed = item[1];
		mainItem.AutoReLive = item[2];
		mainItem.Money = item[3];
		
		MainGuns maingun = Player.GetComponent<MainGuns>();		
		maingun.EquipGunsNum = PlayerPrefsX.GetIntArray("EquipGunsNum");
		int[] usedGunNum = PlayerPrefsX.GetIntArray("UsedGunNum");
		maingun.UsedGunNum = usedGunNum[0];
		maingun.HaveGuns = PlayerPrefsX.GetBoolArray("HaveGuns");
		
		GameCtrl.SignUp = PlayerPrefsX.GetBoolArray("SignUp");
		int[] nowDate = PlayerPrefsX.GetIntArray("NowDate");
		GameCtrl.Year = nowDate[0];
		GameCtrl.Month = nowDate[1];
		GameCtrl.Day = nowDate[2];
		return true;
	}
	/// <summary>
	/// Caches scene objects by tag and name into the static fields and marks them to survive scene
	/// loads, so later scenes reuse the same player and UI. The panels start hidden. The level,
	/// weapon and sign-up tables are reset to defaults here; Start runs after Awake and may replace
	/// them from storage.
	/// </summary>
	public void Awake ()
	{
		Player = GameObject.FindWithTag("Player");		
		MainCamera = GameObject.Find("Main Camera");		 
		DiedUIObj = GameObject.Find("DiedUI");
		MainUI = GameObject.Find("MainUI");
		EquipUI = GameObject.Find("EquipGunsUI");
		StoreUI = GameObject.Find("Store");
		GameObject mission = GameObject.Find("MissionDescript");
		Mission = mission.GetComponent<UILabel>();
		StoreType = StoreUI.GetComponentInChildren<TotalType>();
		
		DontDestroyOnLoad(this);
		DontDestroyOnLoad(Player);
		DontDestroyOnLoad(MainCamera);		
		DontDestroyOnLoad(DiedUIObj);
		DontDestroyOnLoad(MainUI);
		DontDestroyOnLoad(EquipUI);		
		DontDestroyOnLoad(StoreUI);
				
		
		if(DiedUIObj)
		{
			DiedUIObj.SetActive(false);
		}
		
		if(MainUI)
		{
			MainUI.SetActive(false);
		}
		
		if(EquipUI)
		{
			EquipUI.SetActive(false);
		}
				
		if(StoreUI)
		{
			StoreUI.SetActive(false);
		}
		
		
		
		int i;	
		
				

	    // Clears each level's judgement and gives it five weapon slots, which the next loop fills
	    // with -1.
	    for(i=0; i != 15; ++i)
	    {
	    	
	        LevelJudge[i] = 0;
	        WeaponIndexForLv[i] = new UnityScript.Lang.Array[5];
	    }
		int j;		
	    for(j=0; j != 15;++j)
	    {
	       for(int n = 0; n != 5; ++n)
	    	{
	        	WeaponIndexForLv[j][n] = -1;
	    	}
	    }				
		// 注册				
	    for(int m = 0;m != 7; ++m)
	   	{ 
	        SignUp[m] = false;
	    }
	    // 可用枪支
		WeaponIndexForLv[0][0]  = 54;   		// 伽玛机枪
		WeaponIndexForLv[0][1]  = 45;			// 高级泰瑟冲锋枪
		WeaponIndexForLv[1][0]  = 25;			// 零式机枪
		WeaponIndexForLv[1][1]  = 16; 			// 射击机枪
		WeaponIndexForLv[1][2]  = 20;			// 军用机枪
		WeaponIndexForLv[2][0]  = 51;			// 射线炸弹枪
		WeaponIndexForLv[2][1]  = 6;			// 突击步枪
		WeaponIndexForLv[2][2]  = 53;			// 防御机枪
		WeaponIndexForLv[4][0]  = 10;			// 狙击步枪
		WeaponIndexForLv[4][1]  = 33;			// 泰瑟冲锋枪
		WeaponIndexForLv[4][2]  = 12;			// 毒液霰弹枪
		WeaponIndexForLv[4][3]  = 0;			// 绿能手枪
		WeaponIndexForLv[5][0]  = 19;			// 高级手枪
		WeaponIndexForLv[5][1]  = 22;			// 重型狙击步枪
		WeaponIndexForLv[5][2]  = 52;			// 光束步枪
		WeaponIndexForLv[5][3]  = 40; 			// 钛金步枪
		WeaponIndexForLv[6][0]  = 48;			// 狱火霰弹枪
		WeaponIndexForLv[6][1]  = 17;			// 震荡枪
		WeaponIndexForLv[6][2]  = 13;			// RPG
		WeaponIndexForLv[6][3]  = 9; 			// 光能轨道炮						
	}	
	
	/// <summary>
	/// In the Lv0_0 and Lv0_1 scenes, and only while the player is active, this sets UnLockGameYes
	/// and keeps the death panel hidden. In any other scene, while the game is still locked, it
	/// records the time of the first such frame.
	/// </summary>
	public void Update ()
	{
	
		if(String.Compare(Application.loadedLevelName, "Lv0_1") == 0 ||
		   String.Compare(Application.loadedLevelName, "Lv0_0") == 0)
		{		
			if(!Player.activeSelf){
				return ;
			}				
			UnLockGameYes = true;
			if(DiedUIObj)
			{
				if(DiedUIObj.activeSelf)
				{
					DiedUIObj.SetActive(false);
				}
			}
		}
		else
		{
			if(GameLocked)
			{				
				if(GameTotalTime == -1.0f)
				{					
					GameTotalTime = Time.time;
								
				}
			}
		}
	}
	public void Start()
	{		// 首先读取本地数据		
		// This is set before ReadAll, so on a first run the saved defaults have level 0 open; a
		// successful read replaces the whole array.
		LockLevel[0] = true;	
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
				
		// When no save is found, the current defaults are written so that the next launch loads
		// them.
		if(!ReadAll())
		{
			SaveAll();
		}	
		
		
		// Reads an object from a static field of the Android activity class and calls its
		// Unity_Init method through the Android Java bridge.
		AndroidJavaClass unityJavaClass = new AndroidJavaClass("com.TordaNix.TransgeneWarrior.CustomUnityPlayerActivity");
		AndroidJavaObject mm = unityJavaClass.GetStatic<AndroidJavaObject>("payWrapperMM");
		mm.Call("Unity_Init");			
	}	
		
	// 解锁游戏
	public static bool CanLockLv(String name)
	{
			// Each level from Lv2_2b to Lv2_3d may open only once the level before it has a
			// judgement above 0; for example, Lv2_2b needs LevelJudge[0] > 0. Any other name,
			// Lv2_2a included, returns false.
			if(String.Compare(name, "Lv2_2b")== 0 && LevelJudge[0] > 0)
			{
				return true;
			}
			else if(String.Compare(name, "Lv2_2c")== 0 &&  LevelJudge[1] > 0)
			{
				return true;
			}
			else if(String.Compare(name, "Lv2_2d")== 0 && LevelJudge[2] > 0)
			{
				return true;
			}
			else if(String.Compare(name, "Lv2_3a")== 0  && LevelJudge[3] > 0)
			{
				return true;
			}
			else if(String.Compare(name, "Lv2_3b")== 0  && LevelJudge[4] > 0)
			{
				return true;
			}
			else if(String.Compare(name, "Lv2_3c")== 0  && LevelJudge[5] > 0)
			{
				return true;
			}
			else if(String.Compare(name, "Lv2_3d")== 0  && LevelJudge[6] > 0)
			{
				return true;
			}
				
		return false;
	}
	/// <summary>
	/// Opens the slot for the named level and then saves. Lv2_2a and Lv2_2b both open slot 1, and
	/// Lv2_3d opens slot 7. An unknown name changes nothing but still saves.
	/// </summary>
	public static void UnLockLevel(String name)
	{
		
		if(String.Compare(name, "Lv2_2a")== 0 || String.Compare(name, "Lv2_2b")== 0)
		{
			LockLevel[1] = true;	
		}
		else if(String.Compare(name, "Lv2_2c")== 0)
		{
			LockLevel[2] = true;	
		}
		else if(String.Compare(name, "Lv2_2d")== 0)
		{
			LockLevel[3] = true;	
		}
		else if(String.Compare(name, "Lv2_3a")== 0)
		{
			LockLevel[4] = true;	
		}
		else if(String.Compare(name, "Lv2_3b")== 0)
		{
			LockLevel[5] = true;	
		}
		else if(String.Compare(name, "Lv2_3c")== 0)
		{
			LockLevel[6] = true;	
		}
		else if(String.Compare(name, "Lv2_3d")== 0)
		{
			LockLevel[7] = true;	
		}	
		GameCtrl.SaveAll();
	}
	/// <summary>
	/// Maps the name to slot 0 (Lv2_2a) through 7 (Lv2_3d) and keeps the smaller judgement,
	/// treating 0 as empty. Stored 3 with judge 2 gives 2, stored 2 with judge 3 keeps 2, and
	/// stored 0 takes any judge. Saves whether or not anything changed.
	/// </summary>
	public static void JudgeLevel(String name, int judge)
	{	
		if(String.Compare(name, "Lv2_2a")== 0)
		{
			if(LevelJudge[0] > judge || LevelJudge[0]==0)
			{
				LevelJudge[0] = judge;
			}
		}
		else if(String.Compare(name, "Lv2_2b")== 0)
		{
			if(LevelJudge[1] > judge || LevelJudge[1]==0)
			{
				LevelJudge[1] = judge;
			}
		}
		else if(String.Compare(name, "Lv2_2c")== 0)
		{
			if(LevelJudge[2] > judge || LevelJudge[2]==0)
			{
				LevelJudge[2] = judge;
			}
		}
		else if(String.Compare(name, "Lv2_2d")== 0)
		{
			if(LevelJudge[3] > judge || LevelJudge[3]==0)
			{
				LevelJudge[3] = judge;
			}
		}
		else if(String.Compare(name, "Lv2_3a")== 0)
		{
			if(LevelJudge[4] > judge || LevelJudge[4]==0)
			{
				LevelJudge[4] = judge;
			}
		}	
		else if(String.Compare(name, "Lv2_3b")== 0)
		{
			if(LevelJudge[5] > judge || LevelJudge[5]==0)
			{
				LevelJudge[5] = judge;
			}
		}	
		else if(String.Compare(name, "Lv2_3c")== 0)
		{
			if(LevelJudge[6] > judge || LevelJudge[6] ==0)
			{
				LevelJudge[6] = judge;
			}
		}	
		else if(String.Compare(name, "Lv2_3d")== 0)
		{
			if(LevelJudge[7] > judge || LevelJudge[7] ==0)
			{
				LevelJudge[7] = judge;
			}
		}
		GameCtrl.SaveAll();
	}
	
	/// <summary>
	/// Returns the same slot JudgeLevel uses for each name; an unknown name also returns 0, the
	/// same as Lv2_2a.
	/// </summary>
	public static int FindWhitchLv(String name)
	{
			if(String.Compare(name, "Lv2_2a")== 0)
			{
				return 0;
			}
			else if(String.Compare(name, "Lv2_2b")== 0)
			{
				return 1;
			}
			else if(String.Compare(name, "Lv2_2c")== 0)
			{
				return 2;
			}
			else if(String.Compare(name, "Lv2_2d")== 0)
			{
				return 3;
			}
			else if(String.Compare(name, "Lv2_3a")== 0)
			{
				return 4;
			}
			else if(String.Compare(name, "Lv2_3b")== 0)
			{
				return 5;
			}
			else if(String.Compare(name, "Lv2_3c")== 0)
			{
				return 6;
			}
			else if(String.Compare(name, "Lv2_3d")== 0)
			{
				return 7;
			}
		return 0;
	}
	
	/// <summary>
	/// Codes 20 to 25 add money and 26 unlocks the game. Codes 18 and 19 add 1 or 10 auto-revives,
	/// and 03 to 17 give a gun by index. Codes 01 and 02 open Lv2_3c or Lv2_3d when CanLockLv
	/// allows it. Any other code is only stored in PayCode, and every path ends with a save.
	/// </summary>
	public void OnBuyOk(String message)
	{
		// 购买成功
		PayCode = message;
		MainItem mainItem = Player.GetComponent<MainItem>();
		if(PayCode == "PAYCODE_20")
		{
			mainItem.Money += 1000;
		}
		else if(PayCode == "PAYCODE_21")
		{
			mainItem.Money += 2000;
		}
		else if(PayCode == "PAYCODE_22")
		{
			mainItem.Money +=10000;
		}
		else if(PayCode == "PAYCODE_23")
		{
			mainItem.Money +=20000;
		}
		else if(PayCode == "PAYCODE_24")
		{
			mainItem.Money +=50000;
		}
		else if(PayCode == "PAYCODE_25")
		{
			mainItem.Money +=100000;
		}
		else if(PayCode == "PAYCODE_26")
		{
			activeLevel();
		}
		else if(PayCode == "PAYCODE_18")
		{
			BuyAutoReLive(1);
		}
		else if(PayCode == "PAYCODE_19")
		{
			BuyAutoReLive(10);
		}
		else if(PayCode == "PAYCODE_03")
		{
			BuyGun(6);		// 突击步枪
		}
		else if(PayCode == "PAYCODE_04")
		{
			BuyGun(40);		// 钛金步枪
		}
		else if(PayCode == "PAYCODE_05")
		{
			BuyGun(19);		// 高级手枪
		}
		else if(PayCode == "PAYCODE_06")
		{
			BuyGun(12);		// 毒液霰弹枪
		}
		else if(PayCode == "PAYCODE_07")
		{
			BuyGun(9);		// 光能轨道炮
		}
		else if(PayCode == "PAYCODE_08")
		{
			BuyGun(53);		// 防御机枪
		}
		else if(PayCode == "PAYCODE_09")
		{
			BuyGun(33);		// 泰瑟冲锋枪
		}
		else if(PayCode == "PAYCODE_10")
		{
			BuyGun(0);		// 绿能手枪
		}
		else if(PayCode == "PAYCODE_11")
		{
			BuyGun(13);		// 震荡枪
		}
		else if(PayCode == "PAYCODE_12")
		{
			BuyGun(17);		// 射击机枪
		}
		else if(PayCode == "PAYCODE_13")
		{
			BuyGun(10);		// 狙击步枪
		}
		else if(PayCode == "PAYCODE_14")
		{
			BuyGun(48);		// 狱火霰弹枪
		}
		else if(PayCode == "PAYCODE_15")
		{
			BuyGun(20);		// 军用机枪
		}
		else if(PayCode == "PAYCODE_16")
		{
			BuyGun(22);		// 重型狙击步枪
		}
		else if(PayCode == "PAYCODE_17")
		{
			BuyGun(52);		// 光束步枪
		}
		else if(PayCode == "PAYCODE_01")
		{
			// 解锁金银岛
			if(CanLockLv("Lv2_3c"))
			{
				UnLockLevel("Lv2_3c");
			}
		}
		else if(PayCode == "PAYCODE_02")
		{
			// 解锁寂静林
			if(CanLockLv("Lv2_3d"))
			{
				UnLockLevel("Lv2_3d");
			}
		}
		GameCtrl.SaveAll();
	}	
	
	/// <summary>
	/// Marks the gun owned and places it in the first of the three equip slots whose EquipGunsNum
	/// is -1. When all three slots are filled, the gun is owned but not equipped.
	/// </summary>
	public void BuyGun(int index)
	{		
		GameObject player = Player;
		MainGuns mainGun = player.GetComponent<MainGuns>();
		// Guns[index] must have a child named WeaponSlot, or Find returns null and reading
		// gameObject throws.
		GameObject weaponSlot = mainGun.Guns[index].transform.Find("WeaponSlot").gameObject;
		WeaponGuns WeaponGun = weaponSlot.GetComponent<WeaponGuns>();
		
		if(WeaponGun)
		{
			mainGun.HaveGuns[index] = true;	
			for(int slot = 0; slot < 3; ++slot)
			{
				if(mainGun.EquipGunsNum[slot] == -1)
				{
					mainGun.SetEZGun(slot, index);
					break;
				}
			}
		}
		else
		{
			mainGun.HaveGuns[index] = true;
			for(int slot = 0; slot < 3; ++slot)
			{
				if(mainGun.EquipGunsNum[slot] == -1)
				{
					mainGun.SetEZGun(slot, index);
					break;
				}
			}
			
		}
		// RMBForBuyDetail must be non-null here; its panel is closed if it is showing.
		if(RMBForBuyDetail.gameObject.activeSelf)
		{
			RMBForBuyDetail.gameObject.SetActive(false);
		}
		 
		GameCtrl.SaveAll();	
	}
	
	/// <summary>
	/// Adds n auto-revives (n is 10 for PAYCODE_19) and saves.
	/// </summary>
	public void BuyAutoReLive(int n)
	{
		GameObject player = Player;
		MainItem mainItem = player.GetComponent<MainItem>();
		mainItem.AutoReLive += n;
		GameCtrl.SaveAll();
	}
	
	/// <summary>
	/// Grants one of each consumable and 10000 money and clears GameLocked. It then hides
	/// ActiveGameObj, which must be non-null, and re-enables the AI spawner manager's object if one
	/// is set.
	/// </summary>
	public void activeLevel()
	{		
		GameObject player = Player;
		MainItem mainItem = player.GetComponent<MainItem>();
		mainItem.TwentyPerSpeed += 1;
		mainItem.TwentyPerHp += 1;
		mainItem.AutoReLive += 1;
		mainItem.Money += 10000;	
		GameLocked = false;	
		
		GameCtrl.SaveAll();	
				
		ActiveGameObj.SetActive(false);		
		UnLockGameYes = false;		
		if(ActiveGameAiMan)
		{
			ActiveGameAiMan.gameObject.SetActive(true);
		}
		
		GameCtrl.SaveAll();
	}
	
	/// <summary>
	/// Only records the code: nothing is granted and nothing is saved.
	/// </summary>
	public void OnBuyFail(String message)
	{
		// 购买失败
		PayCode = message;
		
	}
	
}
