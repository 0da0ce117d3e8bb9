/*
 * Tests the level pickups. Each pickup is a trigger box with a pickup script, placed on its own x
 * position so Walk can touch them one at a time. When the player touches one, its effect lands on
 * MainItem or Health and the GameInfo popup shows a message. An enemy touching a pickup must not
 * take it, and untouched pickups vanish after a delay.
 */
using UnityEngine;
using Xunit;

public class PickupTests
{
	/// <summary>A trigger box with a pickup script, at x.</summary>
	static GameObject Pickup<T>(float x) where T : Component
	{
		GameObject pickup = Host.Make(typeof(T).Name);
		pickup.transform.position = new Vector3(x, 0, 0);
		pickup.AddComponent<BoxCollider>().isTrigger = true;
		pickup.AddComponent<T>();
		return pickup;
	}

	static GameObject BuildLevel()
	{
		GameObject popup = Host.GameInfo();
		// Only this GoldPlus gets Money 100. The test accepts any amount from 80 to 99 being
		// picked up from it.
		Pickup<GoldPlus>(10).GetComponent<GoldPlus>().Money = 100;
		Pickup<HpPlus>(20);
		Pickup<AutoRelive>(30);
		Pickup<Invincible>(40);
		Pickup<RegenerateSpeed>(50);
		Pickup<TwentyPerHp>(60);
		Pickup<TwentyPerSpeed>(70);
		// This second GoldPlus is never walked over, so the test can watch it vanish on its own.
		Pickup<GoldPlus>(100);
		return popup;
	}

	static void Walk(float x)
	{
		GameCtrl.Player.transform.position = new Vector3(x, 0, 0);
		EngineLoop.Step();
		EngineLoop.Step();
	}

	[Fact]
	public void ThePlayerTouchingAPickupGetsItWithAPopupAndUnpickedOnesVanish()
	{
		Host.Start();
		GameObject popup = null;
		Host.Load("Lv2_2a", () => popup = BuildLevel());
		GameObject player = GameCtrl.Player;
		MainItem item = player.GetComponent<MainItem>();
		Health health = player.GetComponent<Health>();
		Assert.True(GameCtrl.MainUI.activeSelf);
		Assert.False(popup.activeSelf || GameCtrl.UnLockGameYes);

		// An enemy body on the GoldPlus must leave it in place and give no money.
		GameObject enemy = Host.Make("Enemy");
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<BoxCollider>();
		enemy.transform.position = new Vector3(10, 0, 0);
		EngineLoop.Step();
		Assert.True(GameObject.Find("GoldPlus"));
		Assert.Equal(0, item.Money);
		Object.Destroy(enemy);

		Walk(10);
		Assert.InRange(item.Money, 80, 99);
		Assert.Equal(item.Money, EndUIStatistics.GetMoney);
		Assert.Equal("拾取" + item.Money + "金币", popup.GetComponent<UILabel>().text);
		Assert.True(popup.activeSelf);
		Walk(20);
		Assert.True(GameObject.Find("HpPlus"));
		// HpPlus is still there after a visit at full health. Once health drops to 95, walking off
		// and back onto it brings health to 100 and removes it.
		health.health = 95;
		Walk(0);
		Walk(20);
		Assert.False(GameObject.Find("HpPlus"));
		Assert.Equal(100, health.health);
		Walk(30);
		Walk(40);
		Assert.True(health.invincible);
		Walk(50);
		Assert.Equal(20, health.regenerateSpeed);
		Walk(60);
		Walk(70);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { item.AutoReLive, item.TwentyPerHp, item.TwentyPerSpeed });
		Assert.Equal("拾取健步如飞", popup.GetComponent<UILabel>().text);
		// Saved items are pipe-separated, with the money last.
		Assert.Equal("1|1|1|" + item.Money, PlayerPrefs.GetString("MainItem"));
		// After 1.6 s the popup is hidden while the spare GoldPlus remains. After 20 more it is
		// gone.
		EngineLoop.Run(1.6f);
		Assert.False(popup.activeSelf);
		Assert.True(GameObject.Find("GoldPlus"));
		EngineLoop.Run(20);
		Assert.False(GameObject.Find("GoldPlus"));
	}
}
