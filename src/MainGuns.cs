/*
 * Manages three equipped gun slots picked from the Guns prefab list. Each owned gun is
 * instantiated under BoundingPos, and one slot, UsedGunNum, is the active weapon. Per-gun progress
 * lives in arrays indexed by gun number. UsedGunLevel and UsedGunNowExp mirror the active gun, and
 * AddExp writes them back. Start builds the instances, ChangeUseGun switches the active slot, and
 * SetEZGun swaps or replaces the gun in a slot; the last two then run a similar show/hide pass and
 * call GameCtrl.SaveAll. LevelUpExp is refilled from the active weapon's ExpForGun during those
 * passes, so AddExp and GetPercent use the last activated gun's thresholds.
 */
using UnityEngine;


[System.Serializable]
public class MainGuns : MonoBehaviour
{

	public Transform BoundingPos;				//bounding position

	public GameObject[] Guns;					//store all the guns

	/// <summary>
	/// Gun index held by each of the three slots; -1 marks an empty slot, which Start skips.
	/// </summary>
	public int[] EquipGunsNum;					//equip guns index
	[HideInInspector]
	public GameObject[] EquipedGuns;			//instantiated equip guns

	/// <summary>
	/// Ownership flag per gun index; Start and SetEZGun create no instance for a gun whose flag is
	/// false.
	/// </summary>
	public bool[] HaveGuns;						//have guns index

	[HideInInspector]
	public int[] GunNowExp;						//guns' now exp
	[HideInInspector]
	public int[] GunLevel;						//guns' level

	/// <summary>
	/// Remaining reload delay and bullet count of a gun that SetEZGun took out of a slot, stored
	/// per gun index. They are used once when SetEZGun next makes that gun active, and nothing in
	/// this class counts them down meanwhile.
	/// </summary>
	private float[] GunDisTime;					//guns' distime for the next one
	private int[] GunLeftBullet;				//guns' left bullet for the next one
	
	public int UsedGunNum;						//use gun number
	/// <summary>
	/// Level and exp of the active slot's gun; AddExp changes these first and then copies them into
	/// GunLevel and GunNowExp.
	/// </summary>
	[HideInInspector]
	public int UsedGunNowExp;					//now gun's exp
	[HideInInspector]
	public int UsedGunLevel = 1;				//now gun's level
	[HideInInspector]
	public int[] LevelUpExp = new int[4];		//level up exp

	[HideInInspector]
	public int ChangeGunIndex;

	/// <summary>
	/// Sets default sizes: three slots and 55 entries per gun array. Unity applies serialized field
	/// values after construction, so public arrays may be replaced by saved or inspector data,
	/// while the two private arrays keep these sizes.
	/// </summary>
	public MainGuns()
	{
		EquipGunsNum = new int[]{ -1, -1, -1}; 
		EquipedGuns = new GameObject[3];
		HaveGuns = new bool[55];
		GunNowExp = new int[55];
		GunLevel = new int[55];

		GunDisTime = new float[55];
		GunLeftBullet = new int[55];
	}

	/// <summary>
	/// Raises the stored level of any gun index by one, capped at 3, and resets its exp to 0. If
	/// that gun sits in the active slot, the mirror values are bumped as well and the instance gets
	/// UpLevel, trying WeaponGuns first and WeaponGunsMax otherwise.
	/// </summary>
	public virtual void AddGunLevel(int index)
	{
		if (GunLevel[index] >= 3)
			return;

		GunLevel[index]++;
		GunNowExp[index] = 0;

		int num = EquipGunsNum[UsedGunNum];

		if (num == index)
		{
			UsedGunLevel++;
			UsedGunNowExp = 0;

			WeaponGuns guns = EquipedGuns[UsedGunNum].GetComponentInChildren<WeaponGuns>();
			if (guns)
				guns.UpLevel(UsedGunLevel);
			else
			{
				WeaponGunsMax gunMax = EquipedGuns[UsedGunNum].GetComponentInChildren<WeaponGunsMax>();
				if (gunMax)
					gunMax.UpLevel(UsedGunLevel);
			}
		}
	}

	/// <summary>
	/// Adds exp to the active gun. At level 3 or more the gun is held at 3 with zero exp, and the
	/// method returns before anything is stored back. Otherwise a total that strictly exceeds
	/// LevelUpExp[level] raises the level by one and resets exp to 0, discarding the surplus. With
	/// a threshold of 100, 90 + 15 = 105 levels up with exp 0, while 90 + 10 = 100 just stores 100.
	/// At most one level is gained per call.
	/// </summary>
	public virtual void AddExp(int exp)
	{
		if (UsedGunLevel >= 3)
		{
			UsedGunLevel = 3;
			UsedGunNowExp = 0;

			return;
		}

		if ((UsedGunNowExp + exp) > LevelUpExp[UsedGunLevel])
		{
			UsedGunLevel++;
			UsedGunNowExp = 0;

			WeaponGuns guns = EquipedGuns[UsedGunNum].GetComponentInChildren<WeaponGuns>();
			if (guns)
				guns.UpLevel(UsedGunLevel);
			else
			{
				WeaponGunsMax gunMax = EquipedGuns[UsedGunNum].GetComponentInChildren<WeaponGunsMax>();
				if (gunMax)
					gunMax.UpLevel(UsedGunLevel);
			}
		}
		else
		{
			UsedGunNowExp += exp;
		}

		// Copies the mirror values back by gun index so the next activation of this gun reads its
		// current progress.
		int index = EquipGunsNum[UsedGunNum];
		
		GunNowExp[index] = UsedGunNowExp;
		GunLevel[index] = UsedGunLevel;
	}

	/// <summary>
	/// Progress toward the next level of the active gun: 50 exp against a threshold of 200 gives
	/// 0.25. Levels 0 to 3 index LevelUpExp; a level of 4 or more returns 1.
	/// </summary>
	public virtual float GetPercent()
	{
		return (UsedGunLevel < 4) ? (UsedGunNowExp/(float)LevelUpExp[UsedGunLevel]) : 1;
	}

	/// <summary>
	/// For each non-empty slot holding an owned gun, instantiates the prefab under BoundingPos,
	/// using the prefab's own world position and rotation as the local offset. The active slot gets
	/// its renderers, laser and input components enabled, its level and exp loaded, LevelUpExp
	/// filled and mHideStuff shown. Every other instance gets these disabled and its stored level
	/// applied. The pass reads EquipGunsNum, HaveGuns and UsedGunNum, so they must be set before
	/// Start runs.
	/// </summary>
	public virtual  void  Start ()
	{
		for(int i=0; i<3; i++)
		{
			if (EquipGunsNum[i] == -1)
			{
				continue;
			}

			int index = EquipGunsNum[i];
			if (!HaveGuns[index])
				continue;

			Transform t = Guns[index].transform;
			EquipedGuns[i] = (GameObject)Instantiate(Guns[index]);
			EquipedGuns[i].transform.parent = BoundingPos;
			EquipedGuns[i].transform.localPosition = t.position;
			EquipedGuns[i].transform.localRotation = t.rotation;
			

			if (i == UsedGunNum)
			{
				MeshRenderer gunRender = EquipedGuns[i].GetComponent<MeshRenderer>();
				gunRender.enabled = true;

				// The barrel end is taken as the instance's first child and must hold a child
				// named LaserDot plus the trigger, raycast, laser scope and line renderer
				// components toggled here.
				GameObject BarrelEnd = EquipedGuns[i].transform.GetChild(0).gameObject;
				GameObject LaserDot = BarrelEnd.transform.FindChild("LaserDot").gameObject;
				MeshRenderer LaserDotRender = LaserDot.GetComponent<MeshRenderer>();
				LaserDotRender.enabled = true;

				TriggerOnMouseOrJoystick fireCtrl = BarrelEnd.GetComponent<TriggerOnMouseOrJoystick>();
				fireCtrl.enabled = true;
				PerFrameRaycast frameRayCast = BarrelEnd.GetComponent<PerFrameRaycast>();
				frameRayCast.enabled = true;
				LaserScope laserScope = BarrelEnd.GetComponent<LaserScope>();
				laserScope.enabled = true;

				LineRenderer laserLine = BarrelEnd.GetComponent<LineRenderer>();
				laserLine.enabled = true;	



				// Loads the active gun's progress into the mirror fields that AddExp and
				// GetPercent use.
				UsedGunNowExp = GunNowExp[index];
				UsedGunLevel = GunLevel[index];
				WeaponGuns guns = EquipedGuns[i].GetComponentInChildren<WeaponGuns>();
				if (guns)
				{
					guns.mFiring = false;
					guns.UpLevel(UsedGunLevel);

					for(int j=0; j<4; j++)
						LevelUpExp[j] = guns.ExpForGun[j];

					foreach(GameObject obj in guns.mHideStuff)
						obj.SetActive(true);
				}
				else
				{
					WeaponGunsMax gunMax = EquipedGuns[i].GetComponentInChildren<WeaponGunsMax>();
					if (gunMax)
					{
						gunMax.mFiring = false;
						gunMax.UpLevel(UsedGunLevel);
						
						for(int j=0; j<4; j++)
							LevelUpExp[j] = gunMax.ExpForGun[j];
					}

					foreach(GameObject obj in gunMax.mHideStuff)
						obj.SetActive(true);
				}
			}
			else
			{
				MeshRenderer gunRender = EquipedGuns[i].GetComponent<MeshRenderer>();
				gunRender.enabled = false;

				GameObject BarrelEnd = EquipedGuns[i].transform.GetChild(0).gameObject;
				GameObject LaserDot = BarrelEnd.transform.FindChild("LaserDot").gameObject;
				MeshRenderer LaserDotRender = LaserDot.GetComponent<MeshRenderer>();
				LaserDotRender.enabled = false;
				
				TriggerOnMouseOrJoystick fireCtrl = BarrelEnd.GetComponent<TriggerOnMouseOrJoystick>();
				fireCtrl.enabled = false;
				PerFrameRaycast frameRayCast = BarrelEnd.GetComponent<PerFrameRaycast>();
				frameRayCast.enabled = false;
				LaserScope laserScope = BarrelEnd.GetComponent<LaserScope>();
				laserScope.enabled = false;
				
				LineRenderer laserLine = BarrelEnd.GetComponent<LineRenderer>();
				laserLine.enabled = false;

				WeaponGuns guns = EquipedGuns[i].GetComponentInChildren<WeaponGuns>();
				if (guns)
				{
					guns.mFiring = false;
					guns.UpLevel(GunLevel[index]);


					foreach(GameObject obj in guns.mHideStuff)
						obj.SetActive(false);
				}
				else
				{
					WeaponGunsMax gunMax = EquipedGuns[i].GetComponentInChildren<WeaponGunsMax>();
					gunMax.mFiring = false;
					gunMax.UpLevel(GunLevel[index]);
					
					foreach(GameObject obj in gunMax.mHideStuff)
						obj.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Makes slot 0, 1 or 2 active; any other value does nothing and saves nothing. Each existing
	/// instance is shown and enabled or hidden and disabled as in Start, and empty slots are
	/// skipped. The active gun's exp, level and thresholds are reloaded. UpLevel is not called
	/// here, and no stored bullets or delay are restored.
	/// </summary>
	public virtual void  ChangeUseGun(int slot)
	{
		if (slot >= 0 && slot < 3)
		{
			UsedGunNum = slot;
			
			for (int i=0; i<3; i++)
			{
				if (EquipedGuns[i])
				{
					if (UsedGunNum == i)
					{
						MeshRenderer gunRender = EquipedGuns[i].GetComponent<MeshRenderer>();
						gunRender.enabled = true;

						GameObject BarrelEnd = EquipedGuns[i].transform.GetChild(0).gameObject;
						GameObject LaserDot = BarrelEnd.transform.FindChild("LaserDot").gameObject;
						MeshRenderer LaserDotRender = LaserDot.GetComponent<MeshRenderer>();
						LaserDotRender.enabled = true;
						
						TriggerOnMouseOrJoystick fireCtrl = BarrelEnd.GetComponent<TriggerOnMouseOrJoystick>();
						fireCtrl.enabled = true;
						PerFrameRaycast frameRayCast = BarrelEnd.GetComponent<PerFrameRaycast>();
						frameRayCast.enabled = true;
						LaserScope laserScope = BarrelEnd.GetComponent<LaserScope>();
						laserScope.enabled = true;
						
						LineRenderer laserLine = BarrelEnd.GetComponent<LineRenderer>();
						laserLine.enabled = true;


						int index = EquipGunsNum[i];
						UsedGunNowExp = GunNowExp[index];
						UsedGunLevel = GunLevel[index];
						WeaponGuns guns = EquipedGuns[i].GetComponentInChildren<WeaponGuns>();
						if (guns)
						{
							guns.mFiring = false;
						
							for(int j=0; j<4; j++)
								LevelUpExp[j] = guns.ExpForGun[j];
						
							foreach(GameObject obj in guns.mHideStuff)
								obj.SetActive(true);
						}
						else
						{
							WeaponGunsMax gunMax = EquipedGuns[i].GetComponentInChildren<WeaponGunsMax>();
							if (gunMax)
							{
								gunMax.mFiring = false;
								
								for(int j=0; j<4; j++)
									LevelUpExp[j] = gunMax.ExpForGun[j];
							}
							
							foreach(GameObject obj in gunMax.mHideStuff)
								obj.SetActive(true);
						}
					}
					else
					{
						MeshRenderer gunRender = EquipedGuns[i].GetComponent<MeshRenderer>();
						gunRender.enabled = false;
						
						GameObject BarrelEnd = EquipedGuns[i].transform.GetChild(0).gameObject;
						GameObject LaserDot = BarrelEnd.transform.FindChild("LaserDot").gameObject;
						MeshRenderer LaserDotRender = LaserDot.GetComponent<MeshRenderer>();
						LaserDotRender.enabled = false;
						
						TriggerOnMouseOrJoystick fireCtrl = BarrelEnd.GetComponent<TriggerOnMouseOrJoystick>();
						fireCtrl.enabled = false;
						PerFrameRaycast frameRayCast = BarrelEnd.GetComponent<PerFrameRaycast>();
						frameRayCast.enabled = false;
						LaserScope laserScope = BarrelEnd.GetComponent<LaserScope>();
						laserScope.enabled = false;
						
						LineRenderer laserLine = BarrelEnd.GetComponent<LineRenderer>();
						laserLine.enabled = false;


						WeaponGuns guns = EquipedGuns[i].GetComponentInChildren<WeaponGuns>();
						if (guns)
						{
							guns.mFiring = false;
						
							foreach(GameObject obj in guns.mHideStuff)
								obj.SetActive(false);
						}
						else
						{
							WeaponGunsMax gunMax = EquipedGuns[i].GetComponentInChildren<WeaponGunsMax>();
							gunMax.mFiring = false;
							
							foreach(GameObject obj in gunMax.mHideStuff)
								obj.SetActive(false);
						}
					}
				}
			}

			GameCtrl.SaveAll();
		}
		
	}

	/// <summary>
	/// Puts gun GunNum into a slot and makes that slot active. If the slot already holds it,
	/// nothing changes. If another slot holds it, the two slots swap indices and instances, so
	/// nothing is destroyed or created. Otherwise the old instance's bullets or delay are stored
	/// under its gun index, it is destroyed, and the new prefab is instantiated as in Start. A
	/// refresh pass and GameCtrl.SaveAll follow.
	/// </summary>
	public virtual void SetEZGun(int slot, int GunNum)
	{

		if (slot >= 0 && slot < 3)
		{

			if (EquipGunsNum[slot] == GunNum)
				return;

			bool SwapGun = false;
			int Gun_Index = 0;

			for (int i=0; i<3; i++)
			{
				if (i == slot)
				{
					continue;
				}

				if (GunNum == EquipGunsNum[i])
				{
					int temp = EquipGunsNum[slot];

					EquipGunsNum[slot] = GunNum;
					EquipGunsNum[i] = temp;

					UsedGunNum = slot;
					SwapGun = true;

					//swap instance gun
					GameObject swapObj = EquipedGuns[slot];
					EquipedGuns[slot] = EquipedGuns[i];
					EquipedGuns[i] = swapObj;

					Gun_Index = EquipGunsNum[slot];
					
					break;
				}
			}

			if (!SwapGun)
			{
				if (EquipedGuns[slot])
				{


					WeaponGuns EquipGun = EquipedGuns[slot].GetComponentInChildren<WeaponGuns>();
					if (EquipGun)
					{
						// Bullets left win: a gun with both bullets and a running delay has only
						// its bullet count stored.
						if (EquipGun.mBulletLeftNum > 0)
						{
							GunLeftBullet[EquipGunsNum[slot]] = EquipGun.mBulletLeftNum;
						}
						else if (EquipGun.mDelayingTime > 0f)
						{
							GunDisTime[EquipGunsNum[slot]] = EquipGun.mDelayingTime;
						}
					}
					else
					{
						WeaponGunsMax EquipGunMax = EquipedGuns[slot].GetComponentInChildren<WeaponGunsMax>();
						if (EquipGunMax.mBulletLeftNum > 0)
						{
							GunLeftBullet[EquipGunsNum[slot]] = EquipGunMax.mBulletLeftNum;
						}
						else if (EquipGunMax.mDelayingTime > 0f)
						{
							GunDisTime[EquipGunsNum[slot]] = EquipGunMax.mDelayingTime;
						}
					}

					DestroyObject(EquipedGuns[slot]);
					EquipedGuns[slot] = null;
				}

				// The slot records GunNum before the ownership check. For an unowned gun, the slot
				// keeps that index with no instance, UsedGunNum is unchanged, and the method
				// returns before the refresh and save.
				EquipGunsNum[slot] = GunNum;
				Gun_Index = EquipGunsNum[slot];

				if (!HaveGuns[Gun_Index])
					return;

				Transform t = Guns[Gun_Index].transform;
				EquipedGuns[slot] = (GameObject)Instantiate(Guns[Gun_Index]);
				EquipedGuns[slot].transform.parent = BoundingPos;
				EquipedGuns[slot].transform.localPosition = t.position;
				EquipedGuns[slot].transform.localRotation = t.rotation;

				UsedGunNum = slot;
			}


			for (int i=0; i<3; i++)
			{
				if (EquipedGuns[i])
				{
					if (UsedGunNum == i)
					{
						MeshRenderer gunRender = EquipedGuns[i].GetComponent<MeshRenderer>();
						gunRender.enabled = true;
						
						GameObject BarrelEnd = EquipedGuns[i].transform.GetChild(0).gameObject;
						GameObject LaserDot = BarrelEnd.transform.FindChild("LaserDot").gameObject;
						MeshRenderer LaserDotRender = LaserDot.GetComponent<MeshRenderer>();
						LaserDotRender.enabled = true;
						
						TriggerOnMouseOrJoystick fireCtrl = BarrelEnd.GetComponent<TriggerOnMouseOrJoystick>();
						fireCtrl.enabled = true;
						PerFrameRaycast frameRayCast = BarrelEnd.GetComponent<PerFrameRaycast>();
						frameRayCast.enabled = true;
						LaserScope laserScope = BarrelEnd.GetComponent<LaserScope>();
						laserScope.enabled = true;
						
						LineRenderer laserLine = BarrelEnd.GetComponent<LineRenderer>();
						laserLine.enabled = true;



						// On both paths EquipGunsNum[slot] equals GunNum here and UsedGunNum
						// equals slot, so the restore below can index by GunNum.
						int index = EquipGunsNum[i];
						UsedGunNowExp = GunNowExp[index];
						UsedGunLevel = GunLevel[index];
						WeaponGuns guns = EquipedGuns[i].GetComponentInChildren<WeaponGuns>();
						if (guns)
						{
							guns.mFiring = false;
							guns.UpLevel(UsedGunLevel);
							
							for(int j=0; j<4; j++)
								LevelUpExp[j] = guns.ExpForGun[j];

							// Restores what was stored when this gun last left a slot, then zeroes
							// it so it applies once. A gun removed with 4 bullets left comes back
							// with mBulletLeftNum = 4. A stored delay also sets mWeaponDelaying.
							if (GunLeftBullet[GunNum] > 0)
							{
								guns.mBulletLeftNum = GunLeftBullet[GunNum];
								GunLeftBullet[GunNum] = 0;
							}
							else if (GunDisTime[GunNum] > 0f)
							{
								guns.mWeaponDelaying = true;
								guns.mDelayingTime = GunDisTime[GunNum];
								GunDisTime[GunNum] = 0;
							}

							foreach(GameObject obj in guns.mHideStuff)
								obj.SetActive(true);
						}
						else
						{
							WeaponGunsMax gunMax = EquipedGuns[i].GetComponentInChildren<WeaponGunsMax>();
							if (gunMax)
							{
								gunMax.mFiring = false;
								gunMax.UpLevel(UsedGunLevel);
								
								for(int j=0; j<4; j++)
									LevelUpExp[j] = gunMax.ExpForGun[j];

								if (GunLeftBullet[GunNum] > 0)
								{
									gunMax.mBulletLeftNum = GunLeftBullet[GunNum];
									GunLeftBullet[GunNum] = 0;
								}
								else if (GunDisTime[GunNum] > 0f)
								{
									gunMax.mWeaponDelaying = true;
									gunMax.mDelayingTime = GunDisTime[GunNum];
									GunDisTime[GunNum] = 0;
								}

								foreach(GameObject obj in gunMax.mHideStuff)
									obj.SetActive(true);
							}
						}
					}
					else
					{
						// Inactive slots keep their instances but have rendering, laser and input
						// components disabled and mHideStuff hidden.
						MeshRenderer gunRender = EquipedGuns[i].GetComponent<MeshRenderer>();
						gunRender.enabled = false;
						
						GameObject BarrelEnd = EquipedGuns[i].transform.GetChild(0).gameObject;
						GameObject LaserDot = BarrelEnd.transform.FindChild("LaserDot").gameObject;
						MeshRenderer LaserDotRender = LaserDot.GetComponent<MeshRenderer>();
						LaserDotRender.enabled = false;
						
						TriggerOnMouseOrJoystick fireCtrl = BarrelEnd.GetComponent<TriggerOnMouseOrJoystick>();
						fireCtrl.enabled = false;
						PerFrameRaycast frameRayCast = BarrelEnd.GetComponent<PerFrameRaycast>();
						frameRayCast.enabled = false;
						LaserScope laserScope = BarrelEnd.GetComponent<LaserScope>();
						laserScope.enabled = false;
						
						LineRenderer laserLine = BarrelEnd.GetComponent<LineRenderer>();
						laserLine.enabled = false;
						
						
						WeaponGuns guns = EquipedGuns[i].GetComponentInChildren<WeaponGuns>();
						if (guns)
						{
							guns.mFiring = false;
							
							foreach(GameObject obj in guns.mHideStuff)
								obj.SetActive(false);
						}
						else
						{
							WeaponGunsMax gunMax = EquipedGuns[i].GetComponentInChildren<WeaponGunsMax>();
							gunMax.mFiring = false;
							
							foreach(GameObject obj in gunMax.mHideStuff)
								obj.SetActive(false);
						}
					}
				}
			}

			GameCtrl.SaveAll();
		}


	}

	public virtual void  Update (){}

}
