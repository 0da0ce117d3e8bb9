/*
 * Drives a single-barrel gun. While firing is held, it spawns one bullet prefab per shot at
 * mFrequency shots per second, gives that bullet its damage and range, and counts down a clip that
 * starts a timed reload. Update runs the fire timer, the muzzle flash and the reload countdown,
 * and Fire does the spawning. OnStartFire and OnStopFire only switch the firing flag. UpLevel
 * raises the same stats that Fire and Update read.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponGuns : MonoBehaviour
{
	public int				mType;
	public GameObject[]		mHideStuff;
	public GameObject		mBulletPrefab;
	public Transform		mBulletSpawn;
	public GameObject		mMuzzleFlashFront;
	public AudioClip		mFireSound;
	public AudioClip		mReloadSound;

	/// <summary>
	/// Maximum random pitch and yaw, in degrees, added to each shot; 0.5 gives up to half a degree
	/// either way.
	/// </summary>
	public float			mConeAngel = 0.5f;
	public bool				mSingleBullet;
	[HideInInspector]
	public bool				mFiring = false;
	public float			mFrequency = 10;
	public float			mDamagePerSecond = 20;
	public int				mBulletMaxNum = 10;
	[HideInInspector]
	public int				mBulletLeftNum = 10;
	public float			mWeaponTime = 1;
	[HideInInspector]
	public bool				mWeaponDelaying;
	public float			mWeaponDistance = 10;
	private float			mLastFireTime = -1;
	[HideInInspector]
	public float			mDelayingTime;
	[HideInInspector]
	public Vector3			mLaserPoint;
	private LaserScope		mLaserScope;
	
	public int[] 			ExpForGun;
	public int[]			IndexOfLevelUp;
	public float[]			ValueOfLevelUp;
	public string			WeaponName;
	public string[]			LvIntroduce = new string[3];
	public string			Intro1;
	public string			Intro2;

	public int[]			DOLForLevelUp;
	public float[]			RMBForLevelUp;
	public int				DOLForBuy;
	public float			RMBForBuy;

	int 					GunLevel;
	/// <summary>
	/// Marks which level-up entries have already been applied, so each bonus is added only once;
	/// its size of 3 limits the level that UpLevel can take.
	/// </summary>
	bool[] 					ValueBoolean = new bool[3];

	private float MuzzleTime;
	
	public virtual void Awake()
	{
		mBulletLeftNum = mBulletMaxNum;
	}

	public virtual void Start()
	{
		mLaserScope = GetComponent<LaserScope>();
	}
	
	/// <summary>
	/// Applies entries 0 to level-1, where IndexOfLevelUp picks the stat: 0 damage, 1 clip size, 2
	/// reload time (floored at 0), 3 range, 4 fire rate. Example: level 2 after level 1 applies
	/// only entry 1, and a clip bonus is truncated, so 10 plus 2.6 gives 12.
	/// </summary>
	public virtual void UpLevel(int level)
	{
		GunLevel = level;
		for (int i = 0;i <= GunLevel-1;i++)
		{
			if(ValueBoolean[i]) continue;
			int k = IndexOfLevelUp[i];
			if (k == 0)
				mDamagePerSecond += ValueOfLevelUp[i];
			else if(k == 1)
				mBulletMaxNum = (int)(mBulletMaxNum+ValueOfLevelUp[i]);
			else if(k == 2)
			{
				mWeaponTime -= ValueOfLevelUp[i];
				if(mWeaponTime < 0) 
					mWeaponTime = 0;
			}
			else if(k == 3)
				mWeaponDistance += ValueOfLevelUp[i];
			else if(k == 4)
				mFrequency += ValueOfLevelUp[i];
			ValueBoolean[i] = true;
		}
	}

	/// <summary>
	/// Returns the clip fill as a fraction; for example, 7 left of 10 gives 0.7.
	/// </summary>
	public virtual float GetBulletPer()
	{
		float f1 = mBulletLeftNum;
		float f2 = mBulletMaxNum;
		return f1 / f2;
	}
	
	public virtual void Update()
	{
		if (GameCtrl.UnLockGameYes) return;
		ParticleEmitter[] pes = null;

        // Needs the LaserScope found in Start; the pointer position is copied every frame for
        // laser bullets.
        mLaserPoint = mLaserScope.pointer.transform.position;

		if (mFiring)
		{
            // Shots are spaced 1/mFrequency seconds apart, so 10 gives one shot per 0.1 s; a
            // frequency of 0 makes the gap infinite.
            if (Time.time > mLastFireTime + 1/mFrequency)
			    Fire ();
			if (!mSingleBullet) 
			{
				pes = mMuzzleFlashFront.GetComponentsInChildren<ParticleEmitter> ();
				for (int i = 0, n = pes.Length; i < n; i++)
					pes[i].emit = true;
				// When the flash object has no particle emitters, the object itself is shown or
				// hidden instead.
				if (pes.Length <= 0)
					mMuzzleFlashFront.SetActive (true);
			}
		}
		else if (!mSingleBullet) 
		{
			pes = mMuzzleFlashFront.GetComponentsInChildren<ParticleEmitter> ();
			for (int i = 0, n = pes.Length; i < n; i++)
				pes[i].emit = false;
			if (pes.Length <= 0)
				mMuzzleFlashFront.SetActive (false);
		}
		
		// Example: with mWeaponTime 1, the clip refills to mBulletMaxNum about one second after
		// the last bullet.
		if (mWeaponDelaying)
		{
			mDelayingTime -= Time.deltaTime;
			if (mDelayingTime <= 0)
			{
				mBulletLeftNum = mBulletMaxNum;
				mDelayingTime = 0;
				mWeaponDelaying = false;
			}
			if (!mSingleBullet) 
			{
				pes = mMuzzleFlashFront.GetComponentsInChildren<ParticleEmitter> ();
				for (int i = 0, n = pes.Length; i < n; i++)
					pes[i].emit = false;
				if (pes.Length <= 0)
					mMuzzleFlashFront.SetActive (false);
			}
		}

		if (mSingleBullet && mMuzzleFlashFront.activeSelf) 
		{
			if(Time.time - MuzzleTime > 0.2f)
			{
				pes = mMuzzleFlashFront.GetComponentsInChildren<ParticleEmitter> ();
				for (int i = 0, n = pes.Length; i < n; i++)
					pes[i].emit = false;
				if (pes.Length <= 0)
					mMuzzleFlashFront.SetActive (false);
			}
		}
	}

	public virtual void Fire()
	{
		ParticleEmitter[] pes;
		if (mWeaponDelaying)
		{
			// While reloading, holding the trigger only plays the reload sound, and restarts it
			// only after it has stopped.
			if (audio && mReloadSound)
			{
				audio.clip = mReloadSound;
				if (!audio.isPlaying) 
					audio.Play ();
			}
		}
		else
		{
			if (mSingleBullet) 
			{
				pes = mMuzzleFlashFront.GetComponentsInChildren<ParticleEmitter> ();
				for (int i = 0, n = pes.Length; i < n; i++)
					pes[i].emit = true;
				if (pes.Length <= 0)
					mMuzzleFlashFront.SetActive (true);
			}
			MuzzleTime = Time.time;
			Quaternion randomRotation = Quaternion.Euler(UnityEngine.Random.Range(-mConeAngel, mConeAngel), UnityEngine.Random.Range(-mConeAngel, mConeAngel), 0f);
            Vector3 toEnemy = AiSpawnerManager.ClosePosition - mBulletSpawn.position;
			GameObject bulletObj = null;
			if (toEnemy == Vector3.zero) 
			{
				Quaternion quat = new Quaternion(toEnemy.x,toEnemy.y,toEnemy.z,1);
				bulletObj = Spawner.Spawn (mBulletPrefab, mBulletSpawn.position, quat * randomRotation);
			} else 
				bulletObj = Spawner.Spawn (mBulletPrefab, mBulletSpawn.position, mBulletSpawn.rotation * randomRotation);
			
			LineRenderer lr = bulletObj.GetComponent<LineRenderer>();
			Bullet bullet = bulletObj.GetComponent<Bullet>();
			if (bullet != null)
			{
				bullet.mDamage = mDamagePerSecond;

				bullet.mDistance = mWeaponDistance;
				// A bullet with a LineRenderer is parented to the gun, so it moves with the
				// weapon, and it gets the current laser point.
				if (lr) 
				{
					bulletObj.transform.parent = transform;
					bullet.mLaserPoint = mLaserPoint;
				}
			}
			if (audio && mFireSound)
			{
				audio.clip = mFireSound;
				audio.Play ();
			}
			
			mLastFireTime = Time.time;
			
			// Reaching 0 starts the reload countdown that Update runs down.
			if (--mBulletLeftNum == 0)
			{
				mWeaponDelaying = true;
				mDelayingTime = mWeaponTime;
			}
		}
	}
	
	public virtual void OnStartFire()
	{
		if (Time.timeScale == 0) return;
		mFiring = true;
	}
	
	public virtual void OnStopFire()
	{
		if (Time.timeScale == 0) return;
		mFiring = false;
	}
}
