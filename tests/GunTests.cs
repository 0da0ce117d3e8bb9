/*
 * Covers weapons from trigger pull to result. A held fire button spends shotgun rounds depending
 * on GameCtrl.UnLockGameYes, and the hit feeds the HUD's gun sprite, experience bar and level.
 * Holding the gun slot opens the equip screen. A kill drops raised gold and a scorch mark and
 * counts a crate, an enemy bullet costs the player health, and a beam draws a flickering arc to
 * its laser point.
 */
using UnityEngine;
using Xunit;

public class GunTests
{
	[Fact]
	public void AShotgunFiresAVolleyPerRoundOnlyWhileUnlockedAndAHeldSlotOpensTheEquipScreen()
	{
		Host.Start();
		MainGuns guns = CombatTests.Armed(12);
		Health enemy = null;
		Host.Load("Lv2_2a", () =>
		{
			Host.GameInfo();
			enemy = CombatTests.Enemy(Host.Make("AiSpawner"), new Vector3(0, 0, 3));
		});
		UIAtlas atlas = Host.Atlas();
		UISprite use = Host.Make("UseGun").AddComponent<UISprite>();
		use.atlas = atlas;
		use.gameObject.AddComponent<UseGunSprite>().sprite = use;
		UISprite exp = Host.Make("GunExp").AddComponent<UISprite>();
		exp.gameObject.AddComponent<GunExp>();
		UISprite level = Host.Make("GunLevel").AddComponent<UISprite>();
		level.atlas = atlas;
		level.gameObject.AddComponent<GunLevel>();
		// The slot sits at the screen's centre at 90 pixels, which is where the touch below lands.
		Host.GunSlot(atlas);
		EngineLoop.Step();
		WeaponGunsMax shotgun = guns.EquipedGuns[0].GetComponentInChildren<WeaponGunsMax>();

		GameCtrl.UnLockGameYes = true;
		Input.ButtonsDown.Add(0);
		// With UnLockGameYes set, the held button leaves the magazine at 10.
		EngineLoop.Run(0.5f);
		Assert.Equal(10, shotgun.mBulletLeftNum);
		GameCtrl.UnLockGameYes = false;
		EngineLoop.Step();
		// Once the flag is cleared and the button released, one round is spent, leaving 9. The
		// volley's damage may leave the enemy at either 40 or 20, and both are accepted.
		Input.ButtonsUp.Add(0);
		EngineLoop.Run(0.5f);
		Assert.Equal(9, shotgun.mBulletLeftNum);
		Assert.Contains(enemy.health, new[] { 40f, 20f });
		Assert.Equal("s12", use.spriteName);
		// The bar fills in proportion to GunNowExp[12] out of 10, and the sprites are the atlas's
		// "s" + number names: gun 12 shows "s12" and level 1 shows "s1".
		Assert.Equal(guns.GunNowExp[12] / 10f, exp.fillAmount);
		Assert.True(exp.fillAmount > 0);
		Assert.Equal("s1", level.spriteName);

		Input.Touches.Add(new Touch { position = new Vector2(410, 230) });
		// The equip screen is still closed after 2 s of holding but open by 2.7 s. It opens with
		// the main UI hidden, TotalType 7 selected and slot 0 as the change target.
		EngineLoop.Run(2);
		Assert.False(GameCtrl.EquipUI.activeSelf);
		EngineLoop.Run(0.7f);
		Assert.True(GameCtrl.EquipUI.activeSelf);
		Assert.False(GameCtrl.MainUI.activeSelf);
		Assert.Equal(7, GameCtrl.EquipUI.GetComponentInChildren<TotalType>().mType);
		Assert.Equal(0, guns.ChangeGunIndex);
	}

	[Fact]
	public void ADeathLeavesAScorchMarkAndTheRaisedGoldAndCountsTheCrate()
	{
		Host.Start();
		CombatTests.Armed(45);
		Health box = null;
		GameObject gold = null, scorch = null;
		Host.Load("Lv2_2a", () =>
		{
			Host.GameInfo();
			Host.Make("Ground").AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
			GameObject prefabs = Host.Make("LevelPrefabs", null, false);
			gold = Host.Make("Gold", prefabs);
			gold.AddComponent<GoldPlus>().Money = 100;
			scorch = Host.Make("Scorch", prefabs);
			box = CombatTests.Enemy(Host.Make("AiSpawner"), new Vector3(0, 1, 5));
			box.gameObject.tag = "Box";
			// A health of 10 under a 20-damage bullet dies from the first hit.
			box.health = 10;
			box.ItemPrefab = new[] { gold };
			// A PerForBorn of 100 on the only prefab makes the gold drop on this death.
			box.PerForBorn = new[] { 100 };
			box.scorchMarkPrefab = scorch;
		});
		GameObject bullet = Host.Make("Shot", GameScene.Prefabs);
		bullet.AddComponent<Bullet>();
		bullet.AddComponent<BulletStraightSinglePt>().mGoldPlus = 0.5f;
		GameObject shot = Spawner.Spawn(bullet, new Vector3(0, 1, 0), Quaternion.identity);
		shot.GetComponent<Bullet>().mDamage = 20;
		shot.GetComponent<Bullet>().mDistance = 10;
		EngineLoop.Run(0.5f);

		Assert.True(box.dead);
		GameObject drop = GameObject.Find("Gold(Clone)");
		// The 100 coins are raised by mGoldPlus 0.5: 100 × 1.5 = 150.
		Assert.Equal(150, drop.GetComponent<GoldPlus>().Money);
		// The ground box is 1 unit tall at the origin, so its top is at y 0.5. The gold lands 0.25
		// above it and the scorch 0.05 above it.
		Assert.Equal(new Vector3(0, 0.75f, 5), drop.transform.position);
		Assert.Equal(0.55f, GameObject.Find("Scorch(Clone)").transform.position.y, 3);
		// The "Box" tag is what makes the kill count as a crate, and it is counted as a monster
		// too.
		Assert.Equal(1, EndUIStatistics.DestroyBox);
		Assert.Equal(1, EndUIStatistics.MonsterAmount);
	}

	[Fact]
	public void AnEnemyShotHurtsThePlayerAndABeamArcsToItsLaserPoint()
	{
		Host.Start();
		Health health = GameCtrl.Player.GetComponent<Health>();
		GameObject enemyShot = Host.Make("EnemyShot", GameScene.Prefabs);
		enemyShot.AddComponent<SimpleBullet>();
		// The shot starts 5 units out facing back toward the origin. Within 0.5 s it has been
		// destroyed and has taken 5 of the player's 100 health.
		GameObject shot = Spawner.Spawn(enemyShot, new Vector3(0, 0, 5), Quaternion.LookRotation(-Vector3.forward));
		EngineLoop.Run(0.5f);
		Assert.False(shot);
		Assert.Equal(95, health.health);

		GameObject gun = Host.Make("Gun");
		GameObject beam = Host.Make("Beam", gun);
		beam.AddComponent<Bullet>().mLaserPoint = new Vector3(0, 0, 8);
		beam.AddComponent<AudioSource>();
		LineRenderer arc = beam.AddComponent<LineRenderer>();
		arc.enabled = false;
		BulletLight light = beam.AddComponent<BulletLight>();
		light.electricArc = arc;
		light.zapSound = new AudioClip();
		EngineLoop.Step();
		Assert.True(arc.enabled);
		Assert.True(beam.GetComponent<AudioSource>().isPlaying);
		// The arc runs from the beam's position, the origin here, to mLaserPoint.
		Assert.Equal(new[] { Vector3.zero, new Vector3(0, 0, 8) }, arc.positions);
		bool flickered = false;
		for (int i = 0; i < 6; i++)
		{
			EngineLoop.Step();
			// Six frames are enough for the arc to be switched off at least once.
			flickered |= !arc.enabled;
		}
		Assert.True(flickered);
	}
}
