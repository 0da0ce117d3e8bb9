using UnityEngine;

/// <summary>
/// Builds the objects the boot scene holds and GameCtrl.Awake looks up: the player with its 55 gun
/// prefabs, the main camera, the four UI panels, the mission label in the main UI and the GameCtrl object.
/// </summary>
public static class GameScene
{
	public const int GunCount = 55;
	/// <summary>Guns bought with real money (order codes 10-24); they have no coin price.</summary>
	public static readonly int[] PaidGuns = { 6, 40, 19, 12, 9, 53, 33, 0, 13, 17, 10, 48, 20, 22, 52 };
	/// <summary>Shotguns, which fire a volley (WeaponGunsMax).</summary>
	public static readonly int[] Shotguns = { 12, 48 };

	/// <summary>Holds the prefabs: inactive, so they never run, while their copies do.</summary>
	public static GameObject Prefabs;

	/// <summary>Builds the boot scene "Lv0_0" and returns the GameCtrl object.</summary>
	public static GameObject Boot()
	{
		GameObject ctrl = null;
		Application.loadedLevelName = "Lv0_0";
		EngineLoop.Build(() =>
		{
			// Made first, so its Awake and Start (which reads the saved progress) run first; the
			// pay wrapper answers it.
			AndroidJavaObject.ReceiverName = "GameCtrl";
			ctrl = Make(AndroidJavaObject.ReceiverName, null);
			ctrl.AddComponent<GameCtrl>();
			Prefabs = Make("Prefabs", null);
			Prefabs.SetActive(false);
			Object.DontDestroyOnLoad(Prefabs);
			GameObject bullet = Make("Bullet", Prefabs);
			bullet.AddComponent<Bullet>();
			bullet.AddComponent<BulletStraightSinglePt>();
			GameObject[] guns = new GameObject[GunCount];
			for (int i = 0; i < GunCount; i++)
				guns[i] = Gun(i, bullet);
			Player(guns);

			GameObject camera = Make("Main Camera", null);
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<HeightDepthOfField>();
			// The equip screen and the store come before the main UI, so that a search for
			// "Camera/Anchor/Panel/GunType" finds theirs while they are shown.
			foreach (string panel in new[] { "DiedUI", "EquipGunsUI", "Store", "MainUI" })
				Panel(panel);
			// In the HUD that lasts across level loads.
			Make("MissionDescript", GameObject.Find("MainUI/Camera/Anchor/Panel")).AddComponent<UILabel>();
		});
		return ctrl;
	}

	public static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent)
			go.transform.parent = parent.transform;
		return go;
	}

	static void Player(GameObject[] guns)
	{
		GameObject player = Make("Player", null);
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		Health health = player.AddComponent<Health>();
		health.dieSignals.receivers = new[] { new ReceiverItem { receiver = player, action = "OnPlayerDied" } };
		MainExp exp = player.AddComponent<MainExp>();
		exp.ExpForMain = new int[31];
		for (int i = 0; i < exp.ExpForMain.Length; i++)
			exp.ExpForMain[i] = 100 * (i + 1);
		exp.LevelUp = Make("LevelUpEffect", Prefabs);
		player.AddComponent<MainItem>();
		MainGuns mainGuns = player.AddComponent<MainGuns>();
		mainGuns.Guns = guns;
		mainGuns.BoundingPos = Make("GunPoint", player).transform;
		player.AddComponent<SpawnAtCheckpoint>();
		player.AddComponent<PlayerMoveController>();
		player.AddComponent<FreeMovementMotorPlayer>();
		player.AddComponent<Regenerate10Seconds>().model = Model("RegenerateModel", player);
		player.AddComponent<SpeedFast2Seconds>();
		player.AddComponent<Invincible5Seconds>().model = Model("InvincibleModel", player);
	}

	static GameObject Model(string name, GameObject parent)
	{
		GameObject model = Make(name, parent);
		model.SetActive(false);
		return model;
	}

	/// <summary>A panel holding "Camera/Anchor/Panel/GunType" with a TotalType of nine groups.</summary>
	static void Panel(string name)
	{
		GameObject gunType = Make("GunType", Make("Panel", Make("Anchor", Make("Camera", Make(name, null)))));
		TotalType type = gunType.AddComponent<TotalType>();
		type.TypeGuns = new GameObject[9];
		for (int i = 0; i < type.TypeGuns.Length; i++)
			type.TypeGuns[i] = Make("Type" + i, gunType);
	}

	/// <summary>A gun prefab: a root with a MeshRenderer and child 0 "WeaponSlot" with the gun.</summary>
	static GameObject Gun(int index, GameObject bullet)
	{
		GameObject root = Make("Gun" + index, Prefabs);
		root.AddComponent<MeshRenderer>();
		GameObject slot = Make("WeaponSlot", root);
		GameObject laserDot = Make("LaserDot", slot);
		laserDot.AddComponent<MeshRenderer>();
		GameObject muzzle = Make("MuzzleFlash", slot);
		muzzle.SetActive(false);
		bool paid = System.Array.IndexOf(PaidGuns, index) >= 0;
		bool shotgun = System.Array.IndexOf(Shotguns, index) >= 0;
		// WeaponGuns and WeaponGunsMax carry the same fields.
		dynamic gun = shotgun ? (Component)slot.AddComponent<WeaponGunsMax>() : slot.AddComponent<WeaponGuns>();
		gun.mType = shotgun ? 7 : index % 9;
		gun.mBulletPrefab = bullet;
		gun.mBulletSpawn = slot.transform;
		gun.mMuzzleFlashFront = muzzle;
		gun.WeaponName = "Gun " + index;
		gun.Intro1 = "Intro of gun " + index;
		gun.Intro2 = "More on gun " + index;
		gun.LvIntroduce = new[] { "Lv2 upgrade of gun " + index, "Lv3 upgrade of gun " + index, "Lv4 upgrade of gun " + index };
		gun.DOLForBuy = paid ? 0 : 500 + 100 * index;
		gun.RMBForBuy = paid ? 4f : 0f;
		gun.DOLForLevelUp = new[] { 300, 600, 900 };
		gun.RMBForLevelUp = new float[] { 2, 2, 2 };
		gun.ExpForGun = new[] { 10, 20, 30, 40 };
		gun.IndexOfLevelUp = new[] { index % 5, (index + 1) % 5, (index + 2) % 5 };
		gun.ValueOfLevelUp = new float[] { 1, 2, 3 };
		slot.AddComponent<LaserScope>().pointer = laserDot;
		slot.AddComponent<TriggerOnMouseOrJoystick>();
		slot.AddComponent<PerFrameRaycast>();
		slot.AddComponent<LineRenderer>();
		return root;
	}
}
