/*
 * Confirms a shop purchase chosen by BuyItem. For mType 0–3 it deducts 300, 2000, 500 or 3000
 * coins and adds 1 or 10 to TwentyPerSpeed (types 0–1) or to TwentyPerHp (types 2–3).
 */
using UnityEngine;

public class DOLBuyItem : MonoBehaviour
{
	public GameObject obj;
	[HideInInspector]
	public int mType;
	MainItem item;
	// Use this for initialization
	void Start () 
	{
        GameObject Tplayer = GameCtrl.Player;
        item = Tplayer.GetComponent<MainItem>();
	}
	
	void OnClick()
	{
		if(mType == 0)
		{
			if(item.Money >= 300)
			{
				item.Money -= 300;
				item.TwentyPerSpeed += 1;
			}
		}
		else if(mType == 1)
		{
			if(item.Money >= 2000)
			{
				item.Money -= 2000;
				item.TwentyPerSpeed += 10;
			}
		}
		else if(mType == 2)
		{
			if(item.Money >= 500)
			{
				item.Money -= 500;
				item.TwentyPerHp += 1;
			}
		}
		else if(mType == 3)
		{
			if(item.Money >= 3000)
			{
				item.Money -= 3000;
				item.TwentyPerHp += 10;
			}
		}
		// The dialog closes and the game saves even when money was short and nothing changed.
		obj.SetActive(false);
		GameCtrl.SaveAll();
	}
}
