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
		health.damageSignals.receivers = new[] { new ReceiverItem { receiver = GameCtrl.MainCamera, action = "OnDamage" } };
		EngineLoop.Step();

		slow.StopTime = 1;
		slow.percentMove = 0.4f;
		slow.enabled = true;
		Assert.Equal(2, motor.walkingSpeed);
		drain.SubTime = 2.5f;
		drain.SubValue = 10;
		drain.enabled = true;
		EngineLoop.Run(1.2f);
		Assert.Equal(5, motor.walkingSpeed);
		Assert.Equal(90, health.health);
		Assert.True(hurt.activeSelf);
		EngineLoop.Run(0.3f);
		Assert.False(hurt.activeSelf);
		EngineLoop.Run(2);
		Assert.Equal(80, health.health);
		Assert.False(drain.enabled);
	}
}
