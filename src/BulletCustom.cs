/*
 * Flies straight and hits through trigger contacts rather than raycasts. Colliders on layer 10 end
 * the bullet with an explosion. Colliders on layer 9 take damage and chance-based debuffs while
 * the bullet keeps flying. When the range from the sibling Bullet is used up, it despawns, and if
 * AiSpawnerManager.CloseTrans is set it also shows a text label there through the GameInfo object.
 */
using UnityEngine;

[System.Serializable]
public class BulletCustom : MonoBehaviour
{
	public float mDamage;
	public float mSpeed = 15.0f;
	public float mLifeTime = 1.5f;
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
		
		// A straight step of mSpeed units per second with no vertical drop.
		tr.position += dir* mSpeed *Time.deltaTime;
		
		if(travelled < distance)
		{
			Vector3 distancePos = tr.position - tempPos;
			travelled += distancePos.magnitude;
		}
		else
		{
			// The label appears only while CloseTrans is non-null and an object named GameInfo
			// exists.
			if(AiSpawnerManager.CloseTrans)
			{
				GameObject tempObject = GameObject.Find("GameInfo");
				if(tempObject)
				{
					GameInfo tempGameInfo = tempObject.GetComponent<GameInfo>();
					tempGameInfo.SetPosition(transform.position, "未命中");
				}
			}
			
			Spawner.Destroy(gameObject);
			if (mExplosionPrefab)
				Spawner.Spawn(mExplosionPrefab, transform.position, transform.rotation);
		}
	}
	
	public virtual void OnTriggerEnter( Collider other  ) 
	{
		// Triggers and the player are skipped, so the bullet neither ends on them nor damages
		// them.
		if(other.isTrigger || other.gameObject == GameCtrl.Player)
			return;
		
		if(other.gameObject.layer == 10)
		{
			Spawner.Destroy(gameObject);
			if (mExplosionPrefab)
				Spawner.Spawn(mExplosionPrefab, transform.position, transform.rotation);
			return;
		}
		
		// This branch has no Spawner.Destroy, so one bullet can damage several layer-9 colliders
		// in turn until its range or lifetime ends.
		if(other.gameObject.layer == 9)
		{
			Health health = other.GetComponent<Health>();
		
			if(health)
				health.OnDamage(mDamage, -tr.forward);
			
			if(mStopMoveTime>0)
			{
				DebuffDontMove debuffStopMove = other.GetComponent<DebuffDontMove>();

				if(debuffStopMove)
				{
					float temp = Random.Range(0, 1.0f);
					// e.g. mPercentHit 0.5 applies the debuff on about half the hits.
					if(temp<mPercentHit)
					{
						debuffStopMove.StopTime = mStopMoveTime;
						debuffStopMove.enabled = true;
					}
				}
			}
			else if(mSubMoveTime>0)
			{
				DebuffSlowMove debuffSubMove = other.GetComponent<DebuffSlowMove>();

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
				DebuffSubBlood debuffSubHp = other.GetComponent<DebuffSubBlood>();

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
		}
	}
}
