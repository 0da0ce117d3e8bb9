/*
 * Opens a purchase confirmation dialog for one of four shop items. On click it records the item
 * type in DOLBuyItem and fills the label with that item's price. When the player's MainItem money
 * falls short it appends the not-enough-coins text before showing the dialog.
 */
using UnityEngine;

public class BuyItem : MonoBehaviour 
{
	public GameObject DOLYesOrNo;
	public UILabel DOLLabel;
	public int Type;
	public DOLBuyItem DolBuy;

	string[] mPriceText = new string[4];
	string mCanNotBuy = "金币数量不足！";
	MainItem item;

	// Use this for initialization
	void Start () 
	{
		mPriceText[0] = "购买此道具需$: 300。";
		mPriceText[1] = "购买此道具需$: 2000。";
		mPriceText[2] = "购买此道具需$: 500。";
		mPriceText[3] = "购买此道具需$: 3000。";
        GameObject Tplayer = GameCtrl.Player;
        item = Tplayer.GetComponent<MainItem>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnClick()
	{
		// DOLBuyItem does the actual deduction when confirmed, so the type must be set here before
		// the dialog opens.
		DolBuy.mType = Type;

		// These thresholds match the ones in DOLBuyItem and the price strings; for example, Type 1
		// with 1500 money shows the 2000 price plus the shortfall text. Types outside 0–3 leave
		// the label as it was.
		if(Type == 0)
		{
			if(item.Money >= 300)
				DOLLabel.text = mPriceText[Type];
			else
				DOLLabel.text = mPriceText[Type] + mCanNotBuy;
		}
		else if(Type == 1)
		{
			if(item.Money >= 2000)
				DOLLabel.text = mPriceText[Type];
			else
				DOLLabel.text = mPriceText[Type] + mCanNotBuy;
		}
		else if(Type == 2)
		{
			if(item.Money >= 500)
				DOLLabel.text = mPriceText[Type];
			else
				DOLLabel.text = mPriceText[Type] + mCanNotBuy;
		}
		else if(Type == 3)
		{
			if(item.Money >= 3000)
				DOLLabel.text = mPriceText[Type];
			else
				DOLLabel.text = mPriceText[Type] + mCanNotBuy;
		}
		if(!DOLYesOrNo.activeSelf)
			DOLYesOrNo.SetActive(true);
	}
}
