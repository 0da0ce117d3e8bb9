/*
 * Tracks the player's level, capped at 30, and experience toward that level's ExpForMain entry,
 * saving after each change.
 */
using UnityEngine;

[System.Serializable]
public class MainExp : MonoBehaviour
{
	public GameObject LevelUp;		// 升级目标物体
	public int[] ExpForMain;	// 升级所需经验池
	[HideInInspector]
	public int level;
	[HideInInspector]
	public int ExpNow;
	public void AddExp(int exp)
	{
		if(level >= 30)
		{
			if(ExpNow != 0)
			{
				level = 30;
				ExpNow = 0;
				GameCtrl.SaveAll();
			}
		}
		else
		{
			// Leveling needs more than the threshold and drops any surplus. For example, at level
			// 2 with threshold 100 and ExpNow 90, gaining 20 exp gives 110 > 100, so the level
			// becomes 3 and ExpNow 0. Max health also rises by 10 and is refilled.
			if( (ExpNow + exp) > ExpForMain[level])
			{	
	
				// 升级并播放效果
				level += 1;
				ExpNow = 0;
				GameObject LevelObj = Spawner.Spawn(LevelUp, transform.position, transform.rotation);
				LevelObj.transform.parent = transform;			
				Health health = this.gameObject.GetComponent<Health>();
				health.dead = false;
				
				health.maxHealth += 10;
				health.health = health.maxHealth;
							
			}
			else
			{
				ExpNow += exp;
			}
			GameCtrl.SaveAll();
			
		}
	}
	// 获取当前等级进度
	public float GetPercent()
	{
		if(level >= 30)
		{			
			return 1;
		}
		return (float)(ExpNow)/ExpForMain[level];
	}
	public void Awake()
	{
			level = 0;
	}
	public void Start () 
	{
		DontDestroyOnLoad(gameObject);		
	}
	
	public void Update () 
	{
		
	}
}
