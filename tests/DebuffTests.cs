/*
 * Checks the timed debuffs on one enemy. Slow and stun set the motor's walkingSpeed while they run
 * and put it back when they end. Drain takes health in steps and then turns itself off, and a
 * damage signal sent to the main camera shows and hides the hurt overlay.
 */
using UnityEngine;
using Xunit;

public class DebuffTests
{
	[Fact]
	public void SlowAndDrainDebuffsRunTheirTimeAndTheCameraFlashesOnDamage()
	{
		Host.Start();
		GameObject enemy = Host.Make("Enemy");
		FreeMovementMotor motor = enemy.AddComponent<FreeMovementMotor>();
		DebuffSlowMove slow = enemy.AddComponent<DebuffSlowMove>();
		DebuffSubBlood drain = enemy.AddComponent<DebuffSubBlood>();
		Health health = enemy.AddComponent<Health>();
		GameObject hurt = Host.Make("HurtUI", null, false);
		MainCameraHurt flash = GameCtrl.MainCamera.AddComponent<MainCameraHurt>();
		flash.HurtUI = hurt.transform;
		// Sending damage to OnDamage on the main camera is what lets MainCameraHurt react to the
		// drain's hits.
		health.damageSignals.receivers = new[] { new ReceiverItem { receiver = GameCtrl.MainCamera, action = "OnDamage" } };
		EngineLoop.Step();

		slow.StopTime = 1;
		slow.percentMove = 0.4f;
		slow.enabled = true;
		// The speed the enemy returns to is 5, so a percentMove of 0.4 gives 5 × 0.4 = 2.
		Assert.Equal(2, motor.walkingSpeed);
		drain.SubTime = 2.5f;
		drain.SubValue = 10;
		drain.enabled = true;
		EngineLoop.Run(1.2f);
		// By 1.2 s the slow (StopTime 1) has ended and one SubValue of 10 has left health at 90.
		// After 2 more seconds a second 10 is gone and the drain, whose SubTime is 2.5, has
		// disabled itself.
		Assert.Equal(5, motor.walkingSpeed);
		Assert.Equal(90, health.health);
		Assert.True(hurt.activeSelf);
		EngineLoop.Run(0.3f);
		Assert.False(hurt.activeSelf);
		EngineLoop.Run(2);
		Assert.Equal(80, health.health);
		Assert.False(drain.enabled);
	}

	[Fact]
	public void StunAndSlowWorkOnTheirFirstEnableAndTogetherRestoreTheSpeedWhenBothEnd()
	{
		Host.Start();
		// The debuffs are added under an inactive object and then disabled, so their first
		// OnEnable runs when the test sets enabled.
		GameObject enemy = Host.Make("Enemy", null, false);
		FreeMovementMotor motor = enemy.AddComponent<FreeMovementMotor>();
		DebuffDontMove stun = enemy.AddComponent<DebuffDontMove>();
		DebuffSlowMove slow = enemy.AddComponent<DebuffSlowMove>();
		stun.enabled = slow.enabled = false;
		enemy.SetActive(true);
		EngineLoop.Step();

		slow.StopTime = 1;
		slow.percentMove = 0.4f;
		slow.enabled = true;
		Assert.Equal(2, motor.walkingSpeed);
		stun.StopTime = 1.5f;
		stun.enabled = true;
		Assert.Equal(0, motor.walkingSpeed);
		// The stun (1.5) outlasts the slow (1), so speed stays 0 at 1.2 s and only returns to 5 at
		// 1.7 s.
		EngineLoop.Run(1.2f);
		Assert.Equal(0, motor.walkingSpeed);
		EngineLoop.Run(0.5f);
		Assert.Equal(5, motor.walkingSpeed);

		stun.StopTime = 1;
		stun.enabled = true;
		slow.StopTime = 2;
		slow.enabled = true;
		Assert.Equal(0, motor.walkingSpeed);
		// Here the stun ends first, and the slow still running at 1.2 s gives 2 rather than 5.
		EngineLoop.Run(1.2f);
		Assert.Equal(2, motor.walkingSpeed);
		EngineLoop.Run(1);
		Assert.Equal(5, motor.walkingSpeed);
	}
}
