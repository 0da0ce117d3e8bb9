/*
 * On click, opens the confirm dialog and sets its price text and ItemType: 1 for a single item
 * when Count is below 10, otherwise 2 for ten.
 */
using UnityEngine;

public class RMBBuyItemReLive : MonoBehaviour {
	public int Count;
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
		if(Count<10){
			label.text = "购买生命源(数量: 1)需要RMB*3*元";
			rmb.ItemType = 1;
		}else{
			label.text = "购买生命源(数量: 10)需要RMB*15*元";
			rmb.ItemType = 2;}
	}
}
