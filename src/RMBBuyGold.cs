/*
 * Gold-pack button: on click it opens the confirm dialog, writes the pack's real-money price and
 * sets the dialog's ItemType. Amounts 1000 to 100000 map to types 3 to 8.
 */
using UnityEngine;

public class RMBBuyGold : MonoBehaviour {
	public int Amount;
	public GameObject obj;
	public UILabel label;
	public RMBBuyItemYesOrNo rmb;
	
	void  Start (){
		
	}
	
	// Update is called once per frame
	void  Update (){
	}
	
	void  OnClick (){
		
		obj.SetActive(true);
		switch(Amount){
		case 1000:
			label.text = "购买1000金币需要RMB 2 元";
			rmb.ItemType = 3;
			break;
		case 2000:
			label.text = "购买2000金币需要RMB 3 元";
			rmb.ItemType = 4;
			break;		
		case 10000:
			label.text = "购买10000金币需要RMB 6 元";
			rmb.ItemType = 5;
			break;		
		case 20000:
			label.text = "购买20000金币需要RMB 10 元";
			rmb.ItemType = 6;
			break;
		case 50000:
			label.text = "购买50000金币需要RMB 20 元";
			rmb.ItemType = 7;
			break;
		case 100000:
			label.text = "购买100000金币需要RMB 30 元";
			rmb.ItemType = 8;
			break;
		// Any other Amount still opens the dialog but leaves its label and ItemType unchanged.
		default:
			break;
		}	
	}
}
