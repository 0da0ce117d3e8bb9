/*
 * Checks the HUD scripts that turn player numbers into atlas sprites and fill amounts. Digit
 * scripts pick a sprite per decimal digit, bars divide current by maximum, and the money row lays
 * out its digits by the number's length.
 */
using System;
using UnityEngine;
using Xunit;

public class HudTests
{
	/// <summary>
	/// Each HUD script gets its own object with a UISprite on the shared atlas, added before the
	/// script.
	/// </summary>
	static UISprite Hud(Type script, UIAtlas atlas)
	{
		GameObject go = Host.Make(script.Name);
		UISprite sprite = go.AddComponent<UISprite>();
		sprite.atlas = atlas;
		go.AddComponent(script);
		return sprite;
	}

	[Fact]
	public void BarsAndDigitsFollowHealthExpLevelMoneyAndItems()
	{
		Host.Start();
		UIAtlas atlas = Host.Atlas();
		Type[] digits = { typeof(MainHpBai), typeof(MainHpGe), typeof(MainHpShi), typeof(MainLevelGe), typeof(MainLevelShi),
			typeof(AutoHillGe), typeof(AutoHillShi), typeof(AutoReliveGe), typeof(AutoReliveShi), typeof(AutoSpeedGe), typeof(AutoSpeedShi) };
		UISprite[] sprites = Array.ConvertAll(digits, t => Hud(t, atlas));
		UISprite[] money = new UISprite[10];
		for (int i = 0; i < 10; i++)
			money[i] = Hud(Type.GetType("Money" + i + ", Game"), atlas);
		UISprite blood = Hud(typeof(BloodUI), atlas);
		UISprite exp = Hud(typeof(MainExpUI), atlas);
		GameObject player = GameCtrl.Player;
		player.GetComponent<Health>().health = 257;
		player.GetComponent<MainExp>().level = 14;
		player.GetComponent<MainExp>().ExpNow = 750;
		MainItem item = player.GetComponent<MainItem>();
		item.TwentyPerHp = 23;
		item.AutoReLive = 37;
		item.TwentyPerSpeed = 48;
		item.Money = 345;
		EngineLoop.Step();

		// Health 257 gives 2, 7, 5. Level 14 shows as 15 (5, then 1), the same one-up display the
		// menu shows for level 0. The item counts 23, 37 and 48 give 3 2, 7 3 and 8 4.
		Assert.Equal(new[] { "s2", "s7", "s5", "s5", "s1", "s3", "s2", "s7", "s3", "s8", "s4" }, Array.ConvertAll(sprites, s => s.spriteName));
		// Health 257 fills the bar only to 1, and 25 later gives 0.25, so the bar reads health out
		// of 100. ExpNow 750 shows as half the bar at level 14.
		Assert.Equal(1, blood.fillAmount);
		Assert.Equal(0.5f, exp.fillAmount);
		// Money 345 shows units first, each sprite one above its digit: 5, 4, 3 give s6, s5, s4.
		Assert.Equal(new[] { "s6", "s5", "s4" }, new[] { money[0].spriteName, money[1].spriteName, money[2].spriteName });
		// The most significant digit always sits at x −60, each lower digit 17 further right, and
		// unused slots are parked at −1000. Nine digits put money[0] at −60 + 8 × 17 = 76, and ten
		// digits put it at 93.
		Assert.Equal(new[] { -26f, -43f, -60f, -1000f, -1000f }, Array.ConvertAll(money[..5], m => m.transform.localPosition.x));
		item.Money = 123456789;
		player.GetComponent<Health>().health = 25;
		EngineLoop.Step();
		Assert.Equal(0.25f, blood.fillAmount);
		Assert.Equal(new[] { 76f, 59f, -60f, -1000f }, new[] { money[0].transform.localPosition.x, money[1].transform.localPosition.x, money[8].transform.localPosition.x, money[9].transform.localPosition.x });
		Assert.Equal("s2", money[8].spriteName);
		item.Money = 1300000000;
		EngineLoop.Step();
		Assert.Equal(new[] { 93f, -60f }, new[] { money[0].transform.localPosition.x, money[9].transform.localPosition.x });
	}
}
