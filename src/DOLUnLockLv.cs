using UnityEngine;

/// <summary>
/// Confirms a coin level unlock prepared by ChooseLv. If the player has mMoney coins, it deducts
/// them, saves and unlocks LvName; the dialog closes either way.
/// </summary>
public class DOLUnLockLv : MonoBehaviour 
{
	public GameObject obj;
	[HideInInspector]
	public int mMoney;
	[HideInInspector]
	public string LvName;
	MainItem item;
	// Use this for initialization
	void Start () 
	{
        GameObject Tplayer = GameCtrl.Player;
        item = Tplayer.GetComponent<MainItem>();
	}
	
	void OnClick()
	{
		if(item.Money >= mMoney)
		{
			item.Money -= mMoney;
			GameCtrl.SaveAll();
			GameCtrl.UnLockLevel(LvName);
		}
		obj.SetActive(false);
	}
}
