/*
 * Draws the hundred-thousands digit of the selected weapon's purchase price as an atlas sprite,
 * placed at x = -46 only when the price has six or more digits. The price comes from WeaponGuns,
 * or WeaponGunsMax when absent.
 */
using UnityEngine;

public class DOLMoney5 : MonoBehaviour {
	private UISprite Gold;
	private MainGuns gun;
	private WeaponDetail detail;
	
	// Use this for initialization
	void  Start (){
	      gun = GameCtrl.Player.GetComponent<MainGuns>();
		  detail = transform.parent.parent.parent.gameObject.GetComponent<WeaponDetail>();
		  Gold = gameObject.GetComponent<UISprite>();
	}
	
	/// <summary>
	/// Counts decimal digits by multiplying by 10 until the power exceeds num: 120000 stops at
	/// 1000000 after six steps and returns 6; 0 returns 1.
	/// </summary>
	public int GetCount(int num){
	   int i=0;
	   int temp = 1;
	   while(true){
	     i++;
		 temp = temp*10;
		 if(temp>num){
		   break;
		 }
	   }
	   return i;
	}
	
	// Update is called once per frame
	void  Update (){
		var index = detail.index;
		var obj = gun.Guns[index].transform.Find("WeaponSlot").gameObject;
		var Gun = obj.GetComponent<WeaponGuns>();
		int num =0;
		if(Gun){
		  num = Gun.DOLForBuy;
		}else{
			var GunMax = obj.GetComponent<WeaponGunsMax>();
		  num = GunMax.DOLForBuy;
		}
		// For 120000 the digit is 1, drawn from list entry 2; a price under 100000 moves this
		// sprite to x = -1000.
		int digit = num/100000%10;
		Gold.spriteName = Gold.atlas.spriteList[digit+1].name;
		int count = GetCount(num);
		if(count>5)
		   gameObject.transform.localPosition = new Vector3(-46,0,0);
		else
		   gameObject.transform.localPosition = new Vector3(-1000,0,0);
	}
}
