/*
 * A pickup that despawns after 20 seconds. When the player touches it, has a MainItem and a
 * GameInfo object exists, it adds one to TwentyPerSpeed, saves, shows a message and destroys
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class TwentyPerSpeed : MonoBehaviour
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
			MainItem item = gameObj.GetComponent<MainItem>();
			GameObject gameInfoObj = GameObject.Find("GameInfo");
			if(item && gameInfoObj)
			{
				item.TwentyPerSpeed++;
				GameCtrl.SaveAll();
				GameInfo gameInfo = gameInfoObj.GetComponent<GameInfo>();
				gameInfo.SetPosition(transform.position, "拾取健步如飞");
				DestroyObject(gameObject);
			}
			
		}
	}
}
