/*
 * A shield pickup that despawns after 20 seconds. When the player touches it and both an
 * Invincible5Seconds component and a GameInfo object are found, it enables that component, shows a
 * floating message and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Invincible : MonoBehaviour
{
	private float time;	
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
			Invincible5Seconds invincible = gameObj.GetComponent<Invincible5Seconds>();
			GameObject gameInfoObj = GameObject.Find("GameInfo");
			if(invincible && gameInfoObj)
			{					
				invincible.enabled = true;	
				GameInfo gameInfo = gameInfoObj.GetComponent<GameInfo>();
				gameInfo.SetPosition(transform.position, "获得免疫伤害护盾");
				DestroyObject(gameObject);											
			}
		}	
	}
}
