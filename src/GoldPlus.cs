/*
 * A gold pickup that despawns 20 seconds after Start. When the player touches it while a GameInfo
 * object exists, it pays a random amount, saves, updates the end statistics and shows floating
 * text.
 */
using UnityEngine;

[System.Serializable]
public class GoldPlus : MonoBehaviour
{
	public int Money;
	private float time;	
	public GoldPlus()
	{
		Money = 10;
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
			MainItem mainItem = gameObj.GetComponent<MainItem>();
			if(mainItem)
			{
				GameObject gameInfoObj = GameObject.Find("GameInfo");
				if(gameInfoObj)
				{
					// With Money at 10, 20% gives 2, and the integer Random.Range(8, 10) then
					// yields 8 or 9.
					int money = (int)(Money*0.2f);
					money = Random.Range(Money-money, Money);
					mainItem.Money +=  money;
					GameCtrl.SaveAll();
					EndUIStatistics.GetMoney+= money;
					GameInfo gameInfo = gameInfoObj.GetComponent<GameInfo>();
					gameInfo.SetPosition(transform.position, "拾取"+money.ToString()+"金币");
					DestroyObject(gameObject);
				}
			}
		}
	}
}
