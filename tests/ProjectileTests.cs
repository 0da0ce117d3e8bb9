/*
 * Tests each bullet type against an enemy registered in the level's AiSpawnerManager. It checks
 * damage and the shot's removal, a stun debuff, the miss label, passing through ignored layers,
 * and one explosion when range ends on the hitting frame. Shot builds a prefab under
 * GameScene.Prefabs, spawns it through Spawner, and gives its Bullet damage 10 and range 10. Enemy
 * health carries over between sections, so each expected total counts all earlier hits.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProjectileTests
{
	static GameObject Shot(Type kind, float damage, Vector3 from)
	{
		GameObject prefab = Host.Make(kind.Name, GameScene.Prefabs);
		prefab.AddComponent<Bullet>();
		prefab.AddComponent(kind);
		GameObject shot = Spawner.Spawn(prefab, from, Quaternion.identity);
		shot.GetComponent<Bullet>().mDamage = damage;
		shot.GetComponent<Bullet>().mDistance = 10;
		return shot;
	}

	[Fact]
	public void EachProjectileFliesHitsTheEnemyAndAppliesItsDamageDebuffOrMissLabel()
	{
		Host.Start();
		GameCtrl.Player.GetComponent<MainGuns>().HaveGuns[45] = true;
		GameCtrl.Player.GetComponent<MainGuns>().SetEZGun(0, 45);
		GameObject popup = null, ai = null;
		Host.Load("Lv2_2a", () =>
		{
			popup = Host.GameInfo();
			ai = Host.Make("AiSpawner");
			ai.AddComponent<AiSpawnerManager>();
		});
		GameObject enemy = Host.Make("Enemy", ai);
		// The enemy is on layer 9 and the shield below on layer 8, so ignoring layer 8 still
		// leaves the enemy hittable.
		enemy.layer = 9;
		enemy.transform.position = new Vector3(0, 0, 5);
		enemy.AddComponent<BoxCollider>();
		enemy.AddComponent<Rigidbody>();
		FreeMovementMotor motor = enemy.AddComponent<FreeMovementMotor>();
		enemy.AddComponent<DebuffDontMove>();
		Health health = enemy.AddComponent<Health>();
		health.maxHealth = health.health = 1000;
		// The enemy is registered in the spawner's EnemyArray. The crate section calls clear() on
		// that spawner before using a target outside it.
		ai.GetComponent<AiSpawnerManager>().EnemyArray.Push(enemy);
		EngineLoop.Run(0.2f);

		foreach (Type kind in new[] { typeof(BulletStraightSinglePt), typeof(BulletStraightSingleLine), typeof(BulletStraightBall),
			typeof(BulletCurveBall), typeof(BulletSeekerBall), typeof(BulletBomb) })
		{
			// Each of the six types must take exactly 10 and be gone within a second. Health goes
			// from 1000 to 940.
			float before = health.health;
			GameObject shot = Shot(kind, 10, Vector3.zero);
			EngineLoop.Run(1);
			Assert.Equal(before - 10, health.health);
			Assert.False(shot);
		}
		GameObject custom = Shot(typeof(BulletCustom), 10, Vector3.zero);
		// BulletCustom is given its own trigger collider. With it, its hit takes health from 940
		// to 930.
		custom.AddComponent<BoxCollider>().isTrigger = true;
		EngineLoop.Run(1);
		Assert.Equal(930, health.health);

		GameObject stun = Shot(typeof(BulletStraightSinglePt), 10, Vector3.zero);
		// With mPercentHit 1 the stun lands. walkingSpeed is 0 half a second in and back to 5 a
		// second later.
		stun.GetComponent<BulletStraightSinglePt>().mStopMoveTime = 1;
		stun.GetComponent<BulletStraightSinglePt>().mPercentHit = 1;
		EngineLoop.Run(0.5f);
		Assert.Equal(0, motor.walkingSpeed);
		EngineLoop.Run(1);
		Assert.Equal(5, motor.walkingSpeed);

		// Fired from x 3 the shot passes the enemy, is gone within a second, and the popup shows
		// the miss label. Health stays at 920, the 10 lost earlier to the stun shot.
		GameObject miss = Shot(typeof(BulletStraightSinglePt), 10, new Vector3(3, 0, 0));
		EngineLoop.Run(1);
		Assert.False(miss);
		Assert.Equal("未命中", popup.GetComponent<UILabel>().text);
		Assert.Equal(920, health.health);

		// A shell passes colliders on its ignored layers.
		GameObject shield = Host.Make("Shield");
		shield.layer = 8;
		shield.transform.position = new Vector3(0, 0, 2);
		shield.AddComponent<BoxCollider>();
		// Each of the three shells flies through the layer-8 shield and hits for 10: 920 down to
		// 890.
		foreach (Type kind in new[] { typeof(BulletStraightBall), typeof(BulletCurveBall), typeof(BulletBomb) })
		{
			GameObject shot = Shot(kind, 10, Vector3.zero);
			((dynamic)shot.GetComponent(kind)).mIgnoreLayers = (LayerMask)(1 << 8);
			EngineLoop.Run(1);
		}
		Assert.Equal(890, health.health);

		// A shot whose range ends on the frame that it hits explodes once.
		ai.GetComponent<AiSpawnerManager>().clear();
		GameObject boom = Host.Make("Boom", GameScene.Prefabs);
		Health crate = Host.Make("Crate").AddComponent<Health>();
		crate.gameObject.AddComponent<BoxCollider>();
		crate.transform.position = new Vector3(0, 0, 5);
		crate.maxHealth = crate.health = 1000;
		EngineLoop.Step();
		foreach (Type kind in new[] { typeof(BulletStraightBall), typeof(BulletCurveBall), typeof(BulletSeekerBall), typeof(BulletStraightSinglePt) })
		{
			// Each shot starts 0.8 in front of the crate with range 0, so range ends on the same
			// frame it hits. The test expects exactly four Boom clones for four shots, one each.
			GameObject shot = Shot(kind, 10, new Vector3(0, 0, 4.2f));
			shot.GetComponent<Bullet>().mDistance = 0;
			((dynamic)shot.GetComponent(kind)).mExplosionPrefab = boom;
			EngineLoop.Run(0.5f);
		}
		Assert.Equal(980, crate.health);
		Assert.Equal(4, Resources.FindObjectsOfTypeAll(typeof(GameObject)).Count(o => o.name == "Boom(Clone)"));
	}
}
