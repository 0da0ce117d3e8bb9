/*
 * Drives combat through the simulated engine loop. Helpers build enemies under an AI spawner and
 * arm the player by saving the chosen guns and restarting. The tests then feed keys, mouse buttons
 * and axes through Input before stepping or running EngineLoop. The first test checks slot
 * selection, swaps that keep bullets, an unowned gun emptying a slot, and gun levels with their
 * weapon stats. The second checks the firing rate, the clip, reloading, kill rewards and how
 * AiSpawnerManager tracks the nearest enemy.
 */
using UnityEngine;
using Xunit;

public class CombatTests
{
	/// <summary>An enemy as a level holds one: a box on layer 9 with Health and a motor, under the AI.</summary>
	internal static Health Enemy(GameObject ai, Vector3 position)
	{
		GameObject enemy = Host.Make("Enemy", ai);
		enemy.layer = 9;
		enemy.transform.position = position;
		enemy.AddComponent<BoxCollider>();
		enemy.AddComponent<FreeMovementMotor>();
		enemy.AddComponent<DebuffDontMove>();
		return enemy.AddComponent<Health>();
	}

	/// <summary>
	/// Gun ids fill the equip slots in the order given, and after SaveAll and the restart the
	/// MainGuns component is fetched again rather than reused.
	/// </summary>
	internal static MainGuns Armed(params int[] guns)
	{
		MainGuns mainGuns = GameCtrl.Player.GetComponent<MainGuns>();
		for (int i = 0; i < guns.Length; i++)
		{
			mainGuns.HaveGuns[guns[i]] = true;
			mainGuns.EquipGunsNum[i] = guns[i];
		}
		GameCtrl.SaveAll();
		Host.Start(true);
		return GameCtrl.Player.GetComponent<MainGuns>();
	}

	[Fact]
	public void KeysSelectASlotSwapsKeepBulletsAndGunExpLevelsTheGun()
	{
		Host.Start();
		MainGuns guns = Armed(45, 12);
		// Only the gun in the selected slot, which is slot 0 after a start, has its mesh shown.
		Assert.True(guns.EquipedGuns[0].GetComponent<MeshRenderer>().enabled);
		Assert.False(guns.EquipedGuns[1].GetComponent<MeshRenderer>().enabled);
		Host.Load("Lv2_2a", () => Host.GameInfo());
		EZGun1Sprite ez = Host.GunSlot(Host.Atlas());
		EngineLoop.Step();

		// Key "2" selects slot index 1, which holds gun 12.
		Input.KeysDown.Add("2");
		EngineLoop.Step();
		Assert.Equal(1, guns.UsedGunNum);
		Assert.True(guns.EquipedGuns[1].GetComponent<MeshRenderer>().enabled);
		Assert.Equal("s45", ez.sprite.spriteName);

		WeaponGunsMax shotgun = guns.EquipedGuns[1].GetComponentInChildren<WeaponGunsMax>();
		shotgun.mBulletLeftNum = 4;
		guns.SetEZGun(1, 20);
		// Gun 20 is not owned yet, so this swap leaves slot 1 without a live gun.
		Assert.False(guns.EquipedGuns[1]);
		guns.HaveGuns[20] = true;
		guns.SetEZGun(1, 12);
		EngineLoop.Step();
		// Gun 12 comes back with the 4 bullets its clip held before the swap.
		Assert.Equal(4, guns.EquipedGuns[1].GetComponentInChildren<WeaponGunsMax>().mBulletLeftNum);
		guns.SetEZGun(1, 45);
		// Putting gun 45, held by slot 0, into slot 1 swaps the two guns, so 12 moves to slot 0.
		Assert.Equal(new[] { 12, 45, -1 }, guns.EquipGunsNum);

		guns.AddExp(11);
		// Eleven experience lifts gun 45 to level 1. The three level-ups that follow stop at 3,
		// not 4, and the gun in use reports that level.
		Assert.Equal(1, guns.GunLevel[45]);
		guns.AddGunLevel(45);
		guns.AddGunLevel(45);
		guns.AddGunLevel(45);
		Assert.Equal(3, guns.GunLevel[45]);
		Assert.Equal(3, guns.UsedGunLevel);
		WeaponGuns gun = guns.EquipedGuns[1].GetComponentInChildren<WeaponGuns>();
		gun.UpLevel(3);
		// At level 3 the gun has 21 damage per second, a 12-round clip and a weapon time of 0.
		Assert.Equal(new[] { 21f, 12f, 0f }, new[] { gun.mDamagePerSecond, gun.mBulletMaxNum, gun.mWeaponTime });

		guns.HaveGuns[16] = true;
		guns.GunLevel[16] = 1;
		guns.SetEZGun(2, 16);
		EngineLoop.Step();
		guns.AddGunLevel(16);
		// Gun 16 goes from level 1 to 2, and its clip becomes 11.
		Assert.Equal(11, guns.EquipedGuns[2].GetComponentInChildren<WeaponGuns>().mBulletMaxNum);

		// A restart on slot 2 builds the guns before it at their own level 0, not at level 1.
		GameCtrl.SaveAll();
		Host.Start(true);
		Assert.Equal(20, GameCtrl.Player.GetComponent<MainGuns>().EquipedGuns[1].GetComponentInChildren<WeaponGuns>().mDamagePerSecond);
	}

	[Fact]
	public void HoldingFireShootsAtTheGunsRateEmptiesTheClipReloadsAndKillsWithExp()
	{
		Host.Start();
		MainGuns guns = Armed(45);
		GameObject ai = null;
		Health enemy = null;
		Host.Load("Lv2_2a", () =>
		{
			Host.GameInfo();
			ai = Host.Make("AiSpawner");
			ai.AddComponent<AiSpawnerManager>();
			// The nearer enemy, at z = 5, carries 30 experience, while the one at z = 40 remains
			// as the far target.
			enemy = Enemy(ai, new Vector3(0, 0, 5));
			enemy.Exp = 30;
			Enemy(ai, new Vector3(0, 0, 40));
		});
		AiSpawnerManager manager = ai.GetComponent<AiSpawnerManager>();
		EngineLoop.Step();
		Assert.Equal(2, manager.EnemyArray.length);
		// CloseTrans names the nearer of the two enemies.
		Assert.Same(enemy.transform, AiSpawnerManager.CloseTrans);
		WeaponGuns gun = guns.EquipedGuns[0].GetComponentInChildren<WeaponGuns>();
		LaserScope scope = gun.GetComponent<LaserScope>();
		// The default box is one unit deep and centred at z = 5, so the scope's ray stops on its
		// near face at 4.5.
		Assert.Equal(4.5f, scope.pointer.transform.position.z, 3);

		Input.ButtonsDown.Add(0);
		EngineLoop.Run(0.5f);
		Assert.True(gun.mFiring);
		// Half a second of holding fire leaves 5 or 6 rounds of the 10-round clip, and the range
		// allows for where the frames fall.
		Assert.InRange(gun.mBulletLeftNum, 5, 6);
		EngineLoop.Run(0.6f);
		Assert.True(gun.mWeaponDelaying);
		Assert.Equal(0, gun.mBulletLeftNum);
		Assert.True(enemy.dead);
		Assert.Equal(1, EndUIStatistics.MonsterAmount);
		// The kill passes the enemy's 30 experience to the player and 5 experience to gun 45.
		Assert.Equal(30, GameCtrl.Player.GetComponent<MainExp>().ExpNow);
		Assert.Equal(5, guns.GunNowExp[45]);
		Assert.Equal(1, manager.EnemyArray.length);
		// With the near enemy gone, the closest position moves to the far enemy at z = 40.
		Assert.Equal(40, AiSpawnerManager.ClosePosition.z);
		Input.ButtonsUp.Add(0);
		EngineLoop.Step();
		Assert.False(gun.mFiring);
		// By 1.1 seconds after release, the reload has finished and the clip is full again.
		EngineLoop.Run(1.1f);
		Assert.False(gun.mWeaponDelaying);
		Assert.Equal(10, gun.mBulletLeftNum);

		manager.clear();
		EngineLoop.Step();
		Assert.Equal(0, manager.EnemyArray.length);
		// clear empties the tracked list and drops the closest target.
		Assert.Null(AiSpawnerManager.CloseTrans);

		// A wave released under the AI later, straight to the right of the player, who walks right.
		GameObject wave = Host.Make("Wave", ai, false);
		Health drone = Enemy(wave, new Vector3(6, 0, 0));
		wave.SetActive(true);
		// One step of right input turns the player to face +x, toward the drone at x = 6, and the
		// shots that follow kill it.
		Input.Axes["Horizontal"] = 1;
		EngineLoop.Step();
		Input.Axes.Clear();
		Assert.Equal(1, manager.EnemyArray.length);
		Assert.Same(drone.transform, AiSpawnerManager.CloseTrans);
		Assert.Equal(Vector3.right, GameCtrl.Player.transform.forward);
		Input.ButtonsDown.Add(0);
		EngineLoop.Run(1);
		Assert.True(drone.dead);
	}
}
