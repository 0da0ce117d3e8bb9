/*
 * Moves a projectile forward with a steady downward drift. It explodes where its range runs out or
 * where its swept path first meets a collider. Bomb does the area effect: every non-trigger,
 * non-player collider within mRadius takes damage, may get a chance-based debuff and is pushed
 * horizontally. Damage and range come from a sibling Bullet read in Start.
 */
using UnityEngine;

[System.Serializable]
public class BulletCurveBall : MonoBehaviour
{
  	public float mDamage;
	public float mSpeed = 15.0f;
	public float mDownSpeed = 1.0f;
	public float mLifeTime = 1.5f;
	public float mForce = 5.0f;
	public float mRadius = 1.0f;
	public LayerMask mIgnoreLayers;
	public GameObject mExplosionPrefab;
	public float mStopMoveTime;
	public float mSubMoveSpeed;
	public float mSubMoveTime;
	public float mSubHpValue;
	public float mSubHpTime;
	public float mPercentHit;
	
	private Vector3 dir;
	private float spawnTime;
	private Transform tr;
	
	private float distance = 0;
	private float travelled;
	
	//use this for initialization
	public virtual void OnEnable()
	{
		tr = transform;
		dir = transform.forward;
		spawnTime = Time.time;
	}
	
	//use this for start
	public	virtual void Start()
	{
		Bullet mBullet = GetComponent<Bullet>();
		if(mBullet != null)
		{
			mDamage += mBullet.mDamage;
			distance = mBullet.mDistance;
		}
	}
	
    //update is called once per frame
	public	virtual void Update() 
	{
		if(Time.time > spawnTime + mLifeTime)
			Spawner.Destroy(gameObject);
		
		Vector3 tempPos = tr.position;
		
		tr.position += dir* mSpeed *Time.deltaTime;
		tr.position = new Vector3(tr.position.x, tr.position.y-Time.deltaTime*mDownSpeed, tr.position.z);
		
		if(travelled < distance)
		{
			Vector3 distancePos = tr.position - tempPos;
			travelled += distancePos.magnitude;
		}
		else
		{
			Spawner.Destroy(gameObject);
			if (mExplosionPrefab)
				Spawner.Spawn(mExplosionPrefab, transform.position, transform.rotation);
			// When range is exhausted, the area effect is applied at the current position, and
			// return skips this frame's hit test.
			Bomb(transform.position);
			return;
		}
		
		RaycastHit hit = new RaycastHit();
		// Tests only the segment travelled since last frame, from tempPos to the new position.
		Physics.Linecast(tempPos, tr.position, out hit, ~mIgnoreLayers.value);
		
		if(hit.transform)
		{
			Spawner.Destroy(gameObject);
			if (mExplosionPrefab)
				Spawner.Spawn(mExplosionPrefab, hit.point, transform.rotation);
			Bomb(hit.point);
		}
	}
	
	/// <summary>
	/// Each collider is handled on its own. One with no Health or debuff components is only pushed,
	/// and only if it has a Rigidbody.
	/// </summary>
	public virtual void Bomb(Vector3 point)
	{
		Collider[] colliders = Physics.OverlapSphere(point, mRadius, ~mIgnoreLayers.value);
		
		foreach (Collider c in colliders)
		{
			if(c.isTrigger || c.gameObject == GameCtrl.Player)
			{
				continue;
			}
			
			Health health = c.GetComponent<Health>();
			if(health)
				health.OnDamage(mDamage, -tr.forward);
			if(mStopMoveTime>0)
			{
				DebuffDontMove debuffStopMove = c.GetComponent<DebuffDontMove>();
				if(debuffStopMove)
				{
					float temp = Random.Range(0, 1.0f);
					// Stop-move and slow-move are exclusive, and stop-move wins whenever
					// mStopMoveTime is positive. HP drain is rolled separately, so one target can
					// get both.
					if(temp<mPercentHit)
					{
						debuffStopMove.StopTime = mStopMoveTime;
						debuffStopMove.enabled = true;
					}
				}
			}
			else if(mSubMoveTime>0)
			{
				DebuffSlowMove debuffSubMove = c.GetComponent<DebuffSlowMove>();
				
				if(debuffSubMove)
				{
					float temp = Random.Range(0, 1.0f);
					if(temp<mPercentHit)
					{
						debuffSubMove.StopTime = mSubMoveTime;
						debuffSubMove.percentMove = mSubMoveSpeed;
						debuffSubMove.enabled = true;
					}
				}
			}
			
			if(mSubHpValue>0)
			{
				DebuffSubBlood debuffSubHp = c.GetComponent<DebuffSubBlood>();
				
				if(debuffSubHp)
				{
					float temp = Random.Range(0, 1.0f);
					if(temp<mPercentHit)
					{
						debuffSubHp.SubTime = mSubHpTime;
						// Drain scales with damage, e.g. mDamage 40 and mSubHpValue 0.25 give 10.
						debuffSubHp.SubValue = mDamage*mSubHpValue;
						debuffSubHp.enabled = true;
					}
				}
			}
			
			if(c.rigidbody)
			{
                Vector3 upForce = tr.forward * mForce;
                // Zeroing y keeps the impulse horizontal, along the flight direction.
                upForce.y = 0;
				c.rigidbody.AddForce(upForce, ForceMode.Impulse);
			}
			
		}
	}
}
