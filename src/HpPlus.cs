/*
 * A health pickup that despawns after 20 seconds. It is used up only when the player touches it
 * below maximum health while a GameInfo object exists; otherwise it stays.
 */
using UnityEngine;

[System.Serializable]
public class HpPlus : MonoBehaviour
{
	public float hp;
	public bool MaxHealth;
	private float time;	
	public HpPlus()
	{
		// The default heal is 10, used unless the inspector serializes another value.
		hp = 10;
	}
	public void Start ()
	{
		time = Time.time;
	}
	public void Update ()
	{
		if((Time.time-time)> 20.0f)
		{
			DestroyObject(gameObject);
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		GameObject gameObj = GameCtrl.Player;
		if(gameObj == other.gameObject)
		{
			Health health = gameObj.GetComponent<Health>();
			GameObject gameInfoObj = GameObject.Find("GameInfo");
			if(health)
			{
				if(health.health < health.maxHealth && gameInfoObj)				
				{
					health.AddHp(hp, MaxHealth);
					GameInfo gameInfo = gameInfoObj.GetComponent<GameInfo>();
					gameInfo.SetPosition(transform.position, "拾取生命药剂");
					DestroyObject(gameObject);
				}
			}
		}
	}
}
