/*
 * A regeneration pickup that despawns after 20 seconds. When the player touches it and has a
 * Regenerate10Seconds component while a GameInfo object exists, it enables that component, shows a
 * message and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class RegenerateSpeed : MonoBehaviour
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
			Regenerate10Seconds regenerate = gameObj.GetComponent<Regenerate10Seconds>();
			GameObject gameInfoObj = GameObject.Find("GameInfo");
			if(regenerate && gameInfoObj)
			{					
				regenerate.enabled = true;	
				GameInfo gameInfo = gameInfoObj.GetComponent<GameInfo>();
				gameInfo.SetPosition(transform.position, "获得生命回复");
				DestroyObject(gameObject);											
			}
		}	
	}
}
