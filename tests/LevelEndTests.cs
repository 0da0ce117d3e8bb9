/*
 * Checks the end-of-level flow. Statistics are graded against their maximums, one grade is kept
 * per level, the end screen opens the next level and clears the AI, and its return button loads
 * the level select screen. A second test covers the rows where a lower value grades higher and the
 * rule for which levels can be unlocked.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests
{
	/// <summary>The end of a level: statistics, the end screen with EndAll and its return button, an enemy.</summary>
	public static EndUIStatistics BuildEnd(out GameObject endUI, out GameObject enemy)
	{
		GameObject ai = Host.Make("AiSpawner");
		ai.AddComponent<AiSpawnerManager>();
		enemy = Host.Make("Enemy", ai);
		enemy.AddComponent<Health>();
		endUI = Host.Make("EndUI", null, false);
		endUI.AddComponent<EndAll>();
		Host.Make("Return", endUI).AddComponent<ReturnToLvChoose>();
		EndUIStatistics stats = Host.Make("Statistics").AddComponent<EndUIStatistics>();
		stats.MaxMonsterAmount = 10;
		stats.MaxCompleteTime = 100;
		stats.MaxHurtData = 100;
		stats.MaxGetMoney = 100;
		stats.MaxDestroyBox = 10;
		stats.MonsterLable = stats.gameObject.AddComponent<UILabel>();
		// All five labels share one UILabel, so only the last text written to it can be read.
		stats.CompleteTimeLable = stats.HurtDataLable = stats.GetMoneyLable = stats.DestroyBoxLable = stats.MonsterLable;
		stats.MonsterSprite = Host.Make("Monster").AddComponent<UISprite>();
		stats.CompleteTimeSprite = Host.Make("Time").AddComponent<UISprite>();
		stats.HurtDataSprite = Host.Make("Hurt").AddComponent<UISprite>();
		stats.GetMoneySprite = Host.Make("Money").AddComponent<UISprite>();
		stats.DestroyBoxSprite = Host.Make("Box").AddComponent<UISprite>();
		stats.TotalSprite = Host.Make("Total").AddComponent<UISprite>();
		stats.CheckPoint = Host.Make("CheckPoint").transform;
		stats.CheckPoint.position = new Vector3(5, 0, 7);
		stats.CameraTrans = Host.Make("CameraPoint").transform;
		stats.CameraTrans.position = new Vector3(5, 10, 0);
		return stats;
	}

	[Fact]
	public void EndGradesTheRunKeepsTheBestGradeOpensTheNextLevelClearsTheAiAndReturns()
	{
		Host.Start();
		EndUIStatistics stats = null;
		GameObject endUI = null, enemy = null;
		Host.Load("Lv2_2a", () => stats = BuildEnd(out endUI, out enemy));
		Assert.Equal(new Vector3(5, 0, 7), GameCtrl.Player.transform.position);
		Assert.Equal(new Vector3(5, 10, 0), GameCtrl.MainCamera.transform.position);
		EndUIStatistics.MonsterAmount = 10;
		EndUIStatistics.GetMoney = 95;
		EndUIStatistics.DestroyBox = 8;
		EndUIStatistics.HurtData = 75;
		EngineLoop.Run(10);

		stats.End();
		// Against the maximums, 10/10 monsters grades S, 95/100 money A and 8/10 crates B. Hurt
		// 75/100 gives A and 10 s out of 100 gives S because lower is better there. The total is
		// S, stored as LevelJudge 1.
		Assert.Equal("end_S", stats.MonsterSprite.spriteName);
		Assert.Equal("end_A", stats.GetMoneySprite.spriteName);
		Assert.Equal("end_B", stats.DestroyBoxSprite.spriteName);
		Assert.Equal("end_A", stats.HurtDataSprite.spriteName);
		Assert.Equal("end_S", stats.CompleteTimeSprite.spriteName);
		Assert.Equal("end_S", stats.TotalSprite.spriteName);
		Assert.Equal("00:00:10", stats.CompleteTimeLable.text);
		Assert.Equal(1, GameCtrl.LevelJudge[0]);

		EndUIStatistics.MonsterAmount = 0;
		stats.End();
		// With no monsters the total drops to A, but the stored judge stays 1, so only a better
		// grade replaces it.
		Assert.Equal("end_A", stats.TotalSprite.spriteName);
		Assert.Equal(1, GameCtrl.LevelJudge[0]);

		endUI.SetActive(true);
		EngineLoop.Step();
		// Activating the end screen opens the next level, index 1, and destroys the spawner and
		// its enemy. Return goes to "Lv0_1" and records the finished level.
		Assert.True(GameCtrl.LockLevel[1]);
		Assert.False(enemy);
		Assert.False(GameObject.Find("AiSpawner"));
		Host.Click(endUI.transform.Find("Return"));
		Assert.Equal("Lv0_1", Application.loadedLevelName);
		Assert.Equal("Lv2_2a", GameCtrl.WitchLevel);
	}

	[Fact]
	public void InvertedRowsAverageEdgesAndLevelNeeds()
	{
		Host.Start();
		EndUIStatistics stats = null;
		Host.Load("Lv2_2b", () => stats = BuildEnd(out _, out _));
		EndUIStatistics.HurtData = 100;
		EngineLoop.Run(100);
		stats.End();
		// Hurt 100/100 and 100 s out of 100 are the worst values on the rows where lower is
		// better, and they grade D. The total is D, stored as LevelJudge 5, which does not open
		// the next level.
		Assert.Equal("end_D", stats.HurtDataSprite.spriteName);
		Assert.Equal("end_D", stats.CompleteTimeSprite.spriteName);
		Assert.Equal("end_D", stats.TotalSprite.spriteName);
		Assert.Equal(5, GameCtrl.LevelJudge[1]);
		Assert.False(GameCtrl.LockLevel[2]);

		// A level can be unlocked once the level before it has a nonzero judge: 5 for Lv2_2b lets
		// in Lv2_2c. Setting LevelJudge[0] to 4 lets in Lv2_2b, while Lv2_2a, the first, is never
		// unlockable this way.
		Assert.True(GameCtrl.CanLockLv("Lv2_2c"));
		Assert.False(GameCtrl.CanLockLv("Lv2_2b") || GameCtrl.CanLockLv("Lv2_2d"));
		GameCtrl.LevelJudge[0] = 4;
		Assert.True(GameCtrl.CanLockLv("Lv2_2b"));
		Assert.False(GameCtrl.CanLockLv("Lv2_2a"));
	}
}
