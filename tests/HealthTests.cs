/*
 * Covers the player's Health with MainItem and MainExp. Consumables fire once health drops below a
 * fifth of the maximum, a stored life revives the player with a spell of invincibility, and a
 * death with none left opens the died UI and clears the AI. Experience levels the player up,
 * adding maximum health, up to level 30.
 */
using UnityEngine;
using Xunit;

public class HealthTests
{
	[Fact]
	public void ItemsAreSpentBelowAFifthAStoredLifeRevivesAndDeathShowsTheDiedUi()
	{
		Host.Start();
		GameObject ai = null;
		Host.Load("Lv2_2a", () =>
		{
			Host.GameInfo();
			ai = Host.Make("AiSpawner");
			ai.AddComponent<AiSpawnerManager>();
			Host.Make("Enemy", ai).AddComponent<Health>();
		});
		GameObject player = GameCtrl.Player;
		Health health = player.GetComponent<Health>();
		MainItem item = player.GetComponent<MainItem>();
		item.TwentyPerHp = 1;
		item.TwentyPerSpeed = 1;
		item.AutoReLive = 1;

		health.OnDamage(-5, Vector3.zero);
		// A negative hit adds nothing: 100 − 85 = 15, and HurtData records only the 85. Since 15
		// is below 20, a fifth of 100, one health item and one speed item are spent.
		health.OnDamage(85, Vector3.forward);
		Assert.Equal(15, health.health);
		Assert.Equal(85, EndUIStatistics.HurtData);
		Assert.Equal(0, item.TwentyPerHp + item.TwentyPerSpeed);
		Assert.Equal(20, health.regenerateSpeed);
		Assert.Equal(7.5f, player.GetComponent<FreeMovementMotorPlayer>().walkingSpeed);
		EngineLoop.Run(2.5f);
		Assert.Equal(15, health.health);
		// Health holds at 15 through 2.5 s and reads 35 by 4 s, 20 higher.
		EngineLoop.Run(1.5f);
		Assert.Equal(35, health.health);

		health.OnDamage(200, Vector3.forward);
		// 200 damage uses the one stored life, refilling to 100 and making the player invincible,
		// so the next 200 changes nothing until invincibility lapses within 5.5 s.
		Assert.Equal(100, health.health);
		Assert.Equal(0, item.AutoReLive);
		Assert.True(health.invincible);
		health.OnDamage(200, Vector3.forward);
		Assert.Equal(100, health.health);
		EngineLoop.Run(5.5f);
		Assert.False(health.invincible);

		health.OnDamage(200, Vector3.forward);
		Assert.True(GameCtrl.DiedUIObj.activeSelf);
		Assert.False(health.dead);
		Assert.Equal(100, health.health);
		EngineLoop.Step();
		// After the next frame the spawner is inactive with no enemies listed, and removing them
		// does not count as kills.
		Assert.False(ai.activeSelf);
		Assert.Equal(0, ai.GetComponent<AiSpawnerManager>().EnemyArray.length);
		Assert.Equal(0, EndUIStatistics.MonsterAmount);
	}

	[Fact]
	public void MainExpLevelsUpAtItsThresholdsAndStopsAtThirty()
	{
		Host.Start();
		MainExp exp = GameCtrl.Player.GetComponent<MainExp>();
		Health health = GameCtrl.Player.GetComponent<Health>();
		exp.AddExp(100);
		Assert.Equal(0, exp.level);
		exp.AddExp(1);
		// 100 experience is not enough for level 1 but 101 is. Each level adds 10 to maximum
		// health and refills it.
		Assert.Equal(1, exp.level);
		Assert.Equal(110, health.maxHealth);
		Assert.Equal(110, health.health);
		Assert.NotNull(GameCtrl.Player.transform.Find("LevelUpEffect(Clone)"));
		exp.level = 30;
		exp.ExpNow = 5;
		exp.AddExp(1000);
		Assert.Equal(30, exp.level);
		// At level 30 new experience is dropped, ExpNow resets to 0 and the bar reads full.
		Assert.Equal(0, exp.ExpNow);
		Assert.Equal(1, exp.GetPercent());
	}
}
