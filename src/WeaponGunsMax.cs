/*
 * Drives a spread gun that works like WeaponGuns but spawns several bullet prefabs per shot, each
 * with its own random cone offset. Update runs the same fire timer, muzzle flash and reload
 * countdown. Fire spawns the pellets, gives each one full damage and range, and spends one clip
 * round per shot however many pellets leave. No laser point is tracked here.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponGunsMax : MonoBehaviour
{
	public int				mType;
	public GameObject[]		mHideStuff;
	public GameObject		mBulletPrefab;
	public Transform		mBulletSpawn;
	public GameObject		mMuzzleFlashFront;
	public AudioClip		mFireSound;
	public AudioClip		mReloadSound;
	
	/// <summary>
	/// The default cone is wider than in WeaponGuns: up to 5.5 degrees of random pitch and yaw per
	/// pellet.
	/// </summary>
	public float			mConeAngel = 5.5f;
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

	public int				mMinBulletNum = 3;
	public int				mMaxBulletNum = 5;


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
	bool[] 					ValueBoolean = new bool[3];

	private float MuzzleTime;

	/// <summary>
	/// The clip starts full, as in WeaponGuns.
	/// </summary>
	public virtual void Awake()
	{
		mBulletLeftNum = mBulletMaxNum;
	}

	public virtual float GetBulletPer()
	{
		float f1 = mBulletLeftNum;
		float f2 = mBulletMaxNum;
		return f1 / f2;
	}

	/// <summary>
	/// Each level-up entry is applied once, up to level; index 2 lowers reload time but not below
	/// 0, so 1 minus 0.3 gives 0.7.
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
	
	public virtual void Update()
	{
		// Returns before any timer work, so the reload does not count down while this flag is set.
		if (GameCtrl.UnLockGameYes) return;
        ParticleEmitter[] pes = null;
        if (mFiring)
        {
            // Example: mFrequency 4 spaces shots 0.25 s apart.
            if (Time.time > mLastFireTime + 1 / mFrequency)
                Fire();
            if (!mSingleBullet)
            {
                pes = mMuzzleFlashFront.GetComponentsInChildren<ParticleEmitter>();
                for (int i = 0, n = pes.Length; i < n; i++)
                    pes[i].emit = true;
                if (pes.Length <= 0)
                    mMuzzleFlashFront.SetActive(true);
            }
        }
        else if (!mSingleBullet)
        {
            pes = mMuzzleFlashFront.GetComponentsInChildren<ParticleEmitter>();
            for (int i = 0, n = pes.Length; i < n; i++)
                pes[i].emit = false;
            if (pes.Length <= 0)
                mMuzzleFlashFront.SetActive(false);
        }
		
		// The reload is timed by subtracting frame time; at 0 the clip refills and the next Fire
		// call spawns again.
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

		// A single-shot flash lasts 0.2 s from the last Fire.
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
			// Unlike WeaponGuns, every shot attempted during a reload hides the flash object
			// directly.
			mMuzzleFlashFront.SetActive (false);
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
			// Random.Range with ints excludes the upper bound, so 3 and 5 give 3 or 4 pellets;
			// equal bounds give exactly that count.
			int Bullets = UnityEngine.Random.Range(mMinBulletNum,mMaxBulletNum);
			for(int i=0;i<Bullets;i++)
			{
				Quaternion randomRotation = Quaternion.Euler(UnityEngine.Random.Range(-mConeAngel, mConeAngel), UnityEngine.Random.Range(-mConeAngel, mConeAngel), 0f);
                Vector3 toEnemy = AiSpawnerManager.ClosePosition - mBulletSpawn.position;
				GameObject bulletObj = null;
				if (toEnemy == Vector3.zero) 
				{
					Quaternion quat = new Quaternion(toEnemy.x,toEnemy.y,toEnemy.z,1);
					bulletObj = Spawner.Spawn (mBulletPrefab, mBulletSpawn.position, quat * randomRotation);
				} else 
					bulletObj = Spawner.Spawn (mBulletPrefab, mBulletSpawn.position, mBulletSpawn.rotation * randomRotation);

				Bullet bullet = bulletObj.GetComponent<Bullet>();
				if (bullet != null)
				{
					// Each pellet carries the full mDamagePerSecond, so 4 pellets at 20 can deal
					// up to 80 per shot.
					bullet.mDamage = mDamagePerSecond;
					bullet.mDistance = mWeaponDistance;
				}
			}
			if (audio && mFireSound)
			{
				audio.clip = mFireSound;
				audio.Play ();
			}
			
			mLastFireTime = Time.time;
			
			// One round per shot, so a clip of 10 allows 10 volleys before the reload.
			if (--mBulletLeftNum == 0)
			{
				mWeaponDelaying = true;
				mDelayingTime = mWeaponTime;
			}
		}
	}
	
	public virtual void OnStartFire()
	{
		// Firing cannot start or stop while timeScale is 0.
		if (Time.timeScale == 0) return;
		mFiring = true;
	}
	
	public virtual void OnStopFire()
	{
		if (Time.timeScale == 0) return;
		mFiring = false;
	}
}
