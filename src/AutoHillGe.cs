/*
 * Shows the ones digit of the player's MainItem.TwentyPerHp on this object's UISprite, picking the
 * sprite every frame by its index in the atlas list.
 */
using System;
using UnityEngine;
[Serializable]
public class AutoHillGe : MonoBehaviour
{

	private MainItem item;
	private UISprite Ge;
	public void Start ()
	{
		GameObject player = GameCtrl.Player;
		item = player.GetComponent<MainItem>();
		Ge = gameObject.GetComponent<UISprite>();
	}

	public void Update ()
	{
		int HpCount = item.TwentyPerHp;
		// For example, a count of 37 gives 7, so the eighth sprite in the atlas list is shown.
		int Count = HpCount % 10;
		Ge.spriteName = Ge.atlas.spriteList[Count].name;
	}
}
