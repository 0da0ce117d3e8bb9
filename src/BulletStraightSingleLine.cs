/*
 * Moves a projectile in a straight line each frame and casts a line between its old and new
 * positions to apply damage, debuffs, an impulse and a hit sound to whatever it crosses. Direction
 * and spawn time are captured in OnEnable. Damage bonus and range are read once in Start from a
 * Bullet component, which the firing weapon fills right after spawning. The object is removed when
 * its lifetime or range runs out, but a hit does not remove it.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletStraightSingleLine : MonoBehaviour
{
	public float      mDamage;
	public float      mSpeed = 15;
	public float      mLifeTime = 1.5f;
	public float      mForce = 5;
	/// <summary>
	/// Linecast uses the inverse of this mask, so colliders on these layers are never hit.
	/// </summary>
	public LayerMask  mIgnoreLayers;
	public float      mStopMoveTime;
	public float      mSubMoveSpeed;
	public float      mSubMoveTime;
	public float      mSubHpValue;
	public float      mSubHpTime;
	/// <summary>
	/// Chance from 0 to 1 used by every debuff roll; 0.3 gives each debuff about a 30% chance.
	/// </summary>
	public float      mPercentHit;

	private Vector3 dir;
	private float spawnTime;
	private Transform tr;
	private float distance;
	private float travelled;

	public virtual void OnEnable()
	{
		tr = transform;
		dir = transform.forward;
		spawnTime = Time.time;
	}

	public virtual void Start()
	{
		Bullet bullet = GetComponent<Bullet>();
		if (bullet != null)
		{
			mDamage += bullet.mDamage;
			// Without a Bullet component, distance stays 0, so the first Update already takes the
			// removal branch.
			distance = bullet.mDistance;
		}
	}

	public virtual void Update()
	{
		// Example: spawned at 10 s with mLifeTime 1.5, the object is removed once Time.time passes
		// 11.5.
		if (Time.time > spawnTime + mLifeTime) Spawner.Destroy(gameObject);
		Vector3 old = tr.position;
		tr.position += dir * mSpeed * Time.deltaTime;
		if (travelled < distance)
		{
			Vector3 dis = tr.position - old;
			travelled += dis.magnitude;
		}
		else
		{
			Spawner.Destroy(gameObject);
		}
		RaycastHit hit;
		hit = new RaycastHit();
		Physics.Linecast(old, tr.position, out hit, ~mIgnoreLayers.value);
		if (hit.transform)
		{
			Health target = hit.transform.GetComponent<Health>();
			if (target)
				target.OnDamage(mDamage, -dir);

			if (mStopMoveTime > 0)
			{
				DebuffDontMove deb = hit.transform.GetComponent<DebuffDontMove>();
				if (deb)
				{
					if (UnityEngine.Random.Range(0f, 1f) < mPercentHit)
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
					if (UnityEngine.Random.Range(0f, 1f) < mPercentHit)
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
					if (UnityEngine.Random.Range(0f, 1f) < mPercentHit)
					{
						deb.SubTime = mSubHpTime;
						deb.SubValue = mDamage * mSubHpValue;
						deb.enabled = true;
					}
				}
			}

			if (hit.rigidbody)
			{
				Vector3 hitPoint = transform.forward * mForce;
				hit.rigidbody.AddForceAtPosition(hitPoint, hit.point, ForceMode.Impulse);
			}

			AudioClip clip = MaterialImpactManager.GetBulletHitSound(hit.collider.sharedMaterial);
			AudioSource.PlayClipAtPoint(clip, hit.point, 0.5f);
		}
	}
}
