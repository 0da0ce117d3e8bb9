using UnityEngine;

/// <summary>
/// Keeps the live enemies: the Health-carrying objects active under it, those released under it
/// later included, and what others push. Each frame it drops the destroyed and dead ones and marks
/// the one nearest the player.
/// </summary>
[System.Serializable]
public class AiSpawnerManager : MonoBehaviour
{
	public static Transform CloseTrans;
	public static Vector3 ClosePosition;

	[HideInInspector]
	public UnityScript.Lang.Array EnemyArray = new UnityScript.Lang.Array();
	private System.Collections.Generic.HashSet<GameObject> kept = new System.Collections.Generic.HashSet<GameObject>();

	public virtual void Awake()
	{
		foreach (Health health in GetComponentsInChildren<Health>())
			EnemyArray.Push(health.gameObject);
	}

	public virtual void Update()
	{
		// Enemies that became active under it since (a group or wave a level releases) join once.
		for (int i = 0; i < EnemyArray.length; i++)
			kept.Add((GameObject)EnemyArray[i]);
		foreach (Health health in GetComponentsInChildren<Health>())
			if (!health.dead && kept.Add(health.gameObject))
				EnemyArray.Push(health.gameObject);
		CloseTrans = null;
		ClosePosition = Vector3.zero;
		float closest = float.MaxValue;
		for (int i = EnemyArray.length - 1; i >= 0; i--)
		{
			GameObject enemy = (GameObject)EnemyArray[i];
			Health health = enemy ? enemy.GetComponent<Health>() : null;
			if (!enemy || (health && health.dead))
			{
				EnemyArray.RemoveAt(i);
				continue;
			}
			float distance = Vector3.Distance(enemy.transform.position, GameCtrl.Player.transform.position);
			if (distance < closest)
			{
				closest = distance;
				CloseTrans = enemy.transform;
				ClosePosition = CloseTrans.position;
			}
		}
	}

	/// <summary>
	/// Destroys every enemy it keeps and empties the list.
	/// </summary>
	public virtual void clear()
	{
		for (int i = 0; i < EnemyArray.length; i++)
		{
			GameObject enemy = (GameObject)EnemyArray[i];
			if (enemy)
				Destroy(enemy);
		}
		EnemyArray = new UnityScript.Lang.Array();
		CloseTrans = null;
		ClosePosition = Vector3.zero;
	}
}
