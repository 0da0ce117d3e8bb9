/*
 * Shows the tens digit of the player's MainItem.TwentyPerHp on this object's UISprite, picking the
 * sprite every frame by its index in the atlas list.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoHillShi : MonoBehaviour
{
	private MainItem item;
	
	private UISprite Shi;
	public void Start ()
	{
		GameObject player = GameCtrl.Player;
		item = player.GetComponent<MainItem>();
		Shi = gameObject.GetComponent<UISprite>();
	}

	public void Update ()
	{
		int HpCount = item.TwentyPerHp;
		// Integer division drops the ones digit, so a count of 37 gives index 3.
		int Count = HpCount / 10;
		Shi.spriteName = Shi.atlas.spriteList[Count].name;;
	}
}
