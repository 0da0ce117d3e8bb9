/*
 * Shows the ones digit of the player's MainItem.AutoReLive on this object's UISprite, picking the
 * sprite every frame by its index in the atlas list.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoReliveGe : MonoBehaviour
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
		int ReliveCount = item.AutoReLive;
		// A count of 12 gives 2, so the third sprite in the atlas list is shown.
		int Count = ReliveCount % 10;
		Ge.spriteName = Ge.atlas.spriteList[Count].name;;
	}
}
