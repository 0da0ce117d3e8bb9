/*
 * Moves a projectile straight ahead each frame and ends it on its first hit or when its range is
 * used up, spawning an optional explosion prefab in both cases. A hit applies damage with an
 * optional gold bonus, can heal the player by a share of the damage, rolls debuffs and pushes any
 * rigidbody. Damage and range are read once in Start from a Bullet component filled by the firing
 * weapon. Direction, spawn time and travelled distance are reset in OnEnable.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletStraightSinglePt : MonoBehaviour
{
	public float			mDamage;
	public float			mSpeed = 15;
	public float			mLifeTime = 1.5f;
	public float			mForce = 5;
	public GameObject		mExplosionPrefab;
	public float			mStopMoveTime;
	public float			mSubMoveSpeed;
	public float			mSubMoveTime;
	public float			mSubHpValue;
	public float			mSubHpTime;
	public float			mGoldPlus;
    public float			mSuckHp;
	public float			mPercentHit;

	private Vector3 dir;
	private float	spawnTime;
	private Transform tr;
	private float	distance;
	private float	travelled;

	public virtual void OnEnable()
	{
		tr = transform;
		dir = transform.forward;
		spawnTime = Time.time;
		travelled = 0;
	}

	public virtual void Start()
	{
		Bullet bullet = GetComponent<Bullet>();
		if (bullet != null)
		{
			mDamage += bullet.mDamage;
			distance = bullet.mDistance;
		}
	}

	public virtual void Update()
	{
		if (Time.time > spawnTime + mLifeTime) Spawner.Destroy(gameObject);
		Vector3 old = tr.position;
		tr.position += dir * mSpeed * Time.deltaTime;
		// Range is checked before this frame's step is added, so the projectile can travel up to
		// one step past distance before the miss branch runs.
		if(travelled < distance)
		{
			Vector3 dis = tr.position - old;
			travelled += dis.magnitude;
		}
		else
		{
            // When AiSpawnerManager.CloseTrans is set, the GameInfo object is given the miss
            // position and a fixed label.
            if (AiSpawnerManager.CloseTrans)
            {
                GameObject gameinfo = GameObject.Find("GameInfo");
                if (gameinfo)
                {
                    GameInfo gi = gameinfo.GetComponent<GameInfo>();
                    gi.SetPosition(transform.position, "未命中");
                }
            }
			Spawner.Destroy(gameObject);
			if (mExplosionPrefab) Spawner.Spawn(mExplosionPrefab, transform.position, transform.rotation);
			// Returning here skips the line cast, so a spent projectile cannot also register a
			// hit.
			return;
		}
		RaycastHit hit;
		hit = new RaycastHit();
		// No layer mask is passed, so the cast uses the default raycast layers.
		Physics.Linecast(old, tr.position, out hit);

		if (hit.transform)
		{
			Health target = hit.transform.GetComponent<Health>();
			if (target)
			{
				if(mGoldPlus>0)
					target.mGoldPlus = mGoldPlus;
				target.OnDamage(mDamage, -dir);

                    //吸血
                    if (mSuckHp > 0)
                    {
                        GameObject Player = GameCtrl.Player;
                        Health playerHealth = Player.GetComponent<Health>();
                        if (playerHealth)
                        {
                            if (playerHealth.health < playerHealth.maxHealth)
                            {
                                playerHealth.AddHp((mDamage * mSuckHp), false);
                            }

                        }

                    }
			}

			// Freeze takes priority over slow: when mStopMoveTime is above 0, the slow debuff is
			// never tried, while bleed is rolled on its own.
			if (mStopMoveTime > 0)
			{
				DebuffDontMove deb = hit.transform.GetComponent<DebuffDontMove>();
				if (deb)
				{
					if (UnityEngine.Random.Range (0f, 1f) < mPercentHit) 
					{
						deb.StopTime = mStopMoveTime;
						deb.enabled = true;
					}
				}
            }
            else if (mSubMoveTime > 0)
            {
                DebuffSlowMove deb = hit.transform.GetComponent<DebuffSlowMove>();
                if (deb)
                {
					if (UnityEngine.Random.Range (0f, 1f) < mPercentHit) 
					{
						deb.StopTime = mSubMoveTime;
						deb.percentMove = mSubMoveSpeed;
						deb.enabled = true;
					}
                }
            }

			if (mSubHpValue > 0)
			{
				DebuffSubBlood deb = hit.transform.GetComponent<DebuffSubBlood>();
				if (deb)
				{
					if (UnityEngine.Random.Range (0f, 1f) < mPercentHit) 
					{
						deb.SubTime = mSubHpTime;
						// Example: mDamage 20 and mSubHpValue 0.5 give a bleed value of 10.
						deb.SubValue = mDamage * mSubHpValue;
						deb.enabled = true;
					}
				}
			}

			// VelocityChange ignores the body's mass, unlike the impulse at the hit point used by
			// the line bullet.
			if (hit.rigidbody)
			{
				Vector3 hitPoint = transform.forward * mForce;
                hit.rigidbody.AddForce(hitPoint, ForceMode.VelocityChange);  // 预防物体太轻被弹飞
			}

			AudioClip clip = MaterialImpactManager.GetBulletHitSound(hit.collider.sharedMaterial);
			AudioSource.PlayClipAtPoint(clip, hit.point, 0.5f);

			Spawner.Destroy(gameObject);
			if (mExplosionPrefab) Spawner.Spawn(mExplosionPrefab, hit.point, transform.rotation);
		}
	}
}
