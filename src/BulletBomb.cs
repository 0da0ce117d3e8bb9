/*
 * Flies forward while sinking, then sticks to the first surface its path crosses and waits there.
 * Each later frame it checks a sphere around itself. Once any non-trigger, non-player collider is
 * inside, it damages, debuffs and pushes every such collider, then despawns and spawns an
 * explosion. Damage and range come from a sibling Bullet, read once in Start.
 */
using UnityEngine;

[System.Serializable]
public class BulletBomb : MonoBehaviour
{
	public float mDamage;
	public float mSpeed = 15.0f;
	public float mDownSpeed = 1.0f;
	public float mLifeTime = 15.0f;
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
	
	/// <summary>
	/// False while flying. It is set true on the first surface hit, after which Update only runs
	/// the proximity check.
	/// </summary>
	private bool isBomb = false;
	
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
			// Adds the Bullet's damage to the inspector value, e.g. 10 + 25 = 35.
			mDamage += mBullet.mDamage;
			distance = mBullet.mDistance;
		}
	}
	
	//update is called once per frame
	public	virtual void Update()
	{
		if(Time.time > spawnTime + mLifeTime)
			Spawner.Destroy(gameObject);
		
		
		if(!isBomb)
		{	
			Vector3 tempPos = tr.position;
			tr.position += dir* mSpeed *Time.deltaTime;
			// The drop is applied after the forward step, e.g. mDownSpeed 1.0 at 0.02 s per frame
			// lowers y by 0.02.
			tr.position = new Vector3(tr.position.x, tr.position.y-Time.deltaTime*mDownSpeed, tr.position.z);
			
			// With no Bullet component, distance stays 0, so the first frame takes the destroy
			// branch.
			if(travelled < distance)
			{
				Vector3 distancePos = tr.position - tempPos;
				travelled += distancePos.magnitude;
			}
			else
			{
				Spawner.Destroy(gameObject);
			}
			
			RaycastHit hit = new RaycastHit();
			// Sweeps only the segment moved this frame, so surfaces crossed between frames are
			// still found; the inverted mask skips layers in mIgnoreLayers.
			Physics.Linecast(tempPos, tr.position, out hit, ~mIgnoreLayers.value);
			
			if(hit.transform)
			{
				Vector3 normal = hit.normal;			
				tr.localRotation = Quaternion.LookRotation(normal);
				
				Vector3 point = hit.point;
				// The 0.05 offset along the normal places the bomb just off the surface it hit,
				// and its forward now points out of that surface.
				point += normal * 0.05f;
				tr.position = point;
				isBomb = true;
			}
		}
		else
		{
			Collider[] colliders = Physics.OverlapSphere(tr.position, mRadius, ~mIgnoreLayers.value);
			bool isRemoveObject = false;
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
						// With mPercentHit 0.3, roughly 30% of draws succeed. Stop-move is tried
						// first, and slow-move only when mStopMoveTime is 0 or less.
						if(temp < mPercentHit)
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
							debuffSubHp.SubValue = mDamage*mSubHpValue;
							debuffSubHp.enabled = true;
						}
					}
				}
				
				if(c.rigidbody)
				{
					Vector3 upForce = tr.forward * mForce;
					upForce.y = 0;
					c.rigidbody.AddForce(upForce, ForceMode.Impulse);
				}
				
				isRemoveObject = true;
			}
			
			if(isRemoveObject)
			{
				Spawner.Destroy(gameObject);
				if (mExplosionPrefab)
					Spawner.Spawn(mExplosionPrefab, transform.position, transform.rotation);
			}
		}
	}
}
