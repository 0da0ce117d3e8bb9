/*
 * Tests the seven SignUp rewards. A later day can only be claimed on a new day and after the
 * earlier days. Claims are marked in SignUpUI.SignUpObj, and claims, money and the reward guns are
 * kept across a restart.
 */
using System;
using UnityEngine;
using Xunit;

public class SignUpTests
{
	/// <summary>
	/// Moves GameCtrl's stored claim date to yesterday, so the next claim counts as a new day.
	/// </summary>
	static void DayPasses()
	{
		DateTime yesterday = DateTime.Now.AddDays(-1);
		GameCtrl.Year = yesterday.Year;
		GameCtrl.Month = yesterday.Month;
		GameCtrl.Day = yesterday.Day;
	}

	[Fact]
	public void OneRewardALaterDayInOrderEachKeptAfterARestartWithMarksShown()
	{
		Host.Start();
		Type[] steps = { typeof(SignUp1), typeof(SignUp2), typeof(SignUp3), typeof(SignUp4), typeof(SignUp5), typeof(SignUp6), typeof(SignUp7) };
		Component[] buttons = Array.ConvertAll(steps, t => Host.Make(t.Name).AddComponent(t));
		SignUpUI ui = Host.Make("SignUpUI").AddComponent<SignUpUI>();
		ui.SignUpObj = Array.ConvertAll(steps, t => Host.Make(t.Name + "Mark"));
		MainItem item = GameCtrl.Player.GetComponent<MainItem>();

		// Day 2 before day 1 is refused and a second day 1 click gives nothing, so only one 500
		// grant lands. Day 2 on the same day is refused too.
		Host.Click(buttons[1]);
		Host.Click(buttons[0]);
		Host.Click(buttons[0]);
		Assert.Equal(500, item.Money);
		Host.Click(buttons[1]);
		Assert.Equal(500, item.Money);
		Assert.True(ui.SignUpObj[0].activeSelf && !ui.SignUpObj[1].activeSelf);
		for (int i = 1; i < 7; i++)
		{
			DayPasses();
			Host.Click(buttons[i]);
			Assert.True(GameCtrl.SignUp[i]);
		}
		// All seven claims together come to 8000 coins.
		Assert.Equal(8000, item.Money);
		Assert.Equal(new[] { 1, 1, 2 }, new[] { item.TwentyPerSpeed, item.TwentyPerHp, item.AutoReLive });

		Host.Start(true);
		MainGuns guns = GameCtrl.Player.GetComponent<MainGuns>();
		Assert.All(GameCtrl.SignUp, Assert.True);
		Assert.Equal(8000, GameCtrl.Player.GetComponent<MainItem>().Money);
		// After the restart, guns 40, 13 and 20 are owned and fill the three equip slots in that
		// order.
		Assert.True(guns.HaveGuns[40] && guns.HaveGuns[13] && guns.HaveGuns[20]);
		Assert.Equal(new[] { 40, 13, 20 }, guns.EquipGunsNum);
		// The stored Day equals today's after the restart.
		Assert.Equal(DateTime.Now.Day, GameCtrl.Day);
	}
}
