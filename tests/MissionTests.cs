/*
 * Plays each mission through its level. Trigger boxes along the x axis stand for the areas the
 * player walks into, Health targets stand for objects the player shoots, and a shared banner and
 * end screen come from Common. Each test reads the mission text after each step, often stepping
 * the clock past the delays between objectives, and finishes by checking that the end screen shows
 * a grade.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each mission played through its level: trigger boxes the player walks into, the banner that
/// plays after each objective, targets whose damage and die signals reach the mission scripts,
/// and the end screen.
/// </summary>
public class MissionTests
{
	/// <summary>
	/// Set by Common inside each level's builder and shared by the helpers below.
	/// </summary>
	GameObject banner, endUI;
	EndUIStatistics stats;

	/// <summary>The parts every mission level holds: the popup, the banner and the end screen.</summary>
	void Common()
	{
		Host.GameInfo();
		banner = Host.Make("Banner");
		banner.AddComponent<Animation>().clip = new AnimationClip();
		// The end screen brings its own AiSpawner with one enemy, which some missions look up by
		// name.
		stats = LevelEndTests.BuildEnd(out endUI, out _);
	}

	static T Trigger<T>(float x) where T : Component
	{
		// Triggers sit at (x, 0, 0) in a line, so Walk(x) enters exactly one of them.
		GameObject box = Host.Make(typeof(T).Name);
		box.transform.position = new Vector3(x, 0, 0);
		box.AddComponent<BoxCollider>().isTrigger = true;
		return box.AddComponent<T>();
	}

	/// <summary>A target whose damage and death send actions to a mission object.</summary>
	static Health Target(GameObject receiver, string onDamage, string onDie)
	{
		GameObject target = Host.Make("Target" + onDie);
		// Targets sit at z −50, away from the line of triggers, so placing one never trips a
		// mission area.
		target.transform.position = new Vector3(0, 0, -50);
		Health health = target.AddComponent<Health>();
		if (onDamage != null)
			health.damageSignals.receivers = new[] { new ReceiverItem { receiver = receiver, action = onDamage } };
		health.dieSignals.receivers = new[] { new ReceiverItem { receiver = receiver, action = onDie } };
		return health;
	}

	static void Kill(Health target)
	{
		// One more than the current health takes the target below zero from any starting value,
		// and the following frame lets the die signals take effect.
		target.OnDamage(target.health + 1, Vector3.forward);
		EngineLoop.Step();
	}

	static void Walk(float x)
	{
		GameCtrl.Player.transform.position = new Vector3(x, 0, 0);
		// Two frames follow the move before the mission text is read.
		EngineLoop.Step();
		EngineLoop.Step();
	}

	static string Text { get { return GameCtrl.Mission.text; } }

	void AssertEnded()
	{
		Assert.True(endUI.activeSelf);
		// A grade sprite name is only set once the statistics have been ended.
		Assert.NotEqual("", stats.TotalSprite.spriteName);
	}

	[Fact]
	public void Mission1BuyGun45SwitchGunClearTheWaveAndExit()
	{
		Host.Start();
		MainGuns guns = CombatTests.Armed(20);
		GameObject store = StoreTests.BuildStore();
		Lv1a lv1a = null;
		Lv1b lv1b = null;
		Transform ene1 = null;
		Host.Load("Lv2_2a", () =>
		{
			Common();
			lv1a = Trigger<Lv1a>(20);
			// These arrow fields are public on Lv1a and are filled by name with inactive
			// placeholder objects.
			foreach (string arrow in new[] { "ArrowGetNewWeapon", "ArrowChangeWeapon", "Arrow1", "Arrow2", "Arrow3", "Tips" })
				typeof(Lv1a).GetField(arrow).SetValue(lv1a, Host.Make(arrow, null, false));
			lv1a.ArrowChangeLabel = Host.Make("ArrowLabel").AddComponent<UILabel>();
			lv1a.obj = banner;
			lv1a.Box = Host.Make("LimitWalk").AddComponent<BoxCollider>();
			lv1b = Trigger<Lv1b>(40);
			lv1b.obj = banner;
			lv1b.fire = Host.Make("Fire", null, false);
			lv1b.LimitWalk = Host.Make("Wall");
			ene1 = Host.Make("Ene1").transform;
			lv1b.Ene1 = ene1;
			Host.Make("Bug1", ene1.gameObject);
			Host.Make("Bug2", ene1.gameObject);
			lv1b.OtherEne = new[] { Host.Make("Ene2", null, false) };
			Lv1c lv1c = Trigger<Lv1c>(60);
			lv1c.obj = banner;
			lv1c.EndUI = endUI;
			lv1c.EndStatistics = stats;
		});
		Host.GunSlot(Host.Atlas());
		Assert.True(GameCtrl.Mission.gameObject.activeInHierarchy);
		Assert.Equal("请购买一把威力更大的散弹枪( 未完成 )", Text);
		Assert.True(lv1a.Arrow3.activeSelf);

		Walk(20);
		Assert.True(GameCtrl.StoreUI.activeSelf);
		GameCtrl.Player.GetComponent<MainItem>().Money = 5000;
		Host.Click(GameCtrl.StoreType.transform.Find("Type0/Entry45"));
		Host.Click(store.transform.Find("DorForBuy"));
		Host.Click(store.transform.Find("BuyPrompt/Yes"));
		// Gun 45 joins the already equipped gun 20 in the second slot, and −1 marks the still
		// empty third slot.
		Assert.Equal(new[] { 20, 45, -1 }, guns.EquipGunsNum);
		Host.Click(GameCtrl.StoreUI.transform.Find("Close"));
		Assert.False(lv1a.Arrow1);
		Assert.True(lv1a.ArrowGetNewWeapon.activeSelf);
		// Closing the store removes the first arrow and points at the new weapon. After 3.1 s the
		// change-weapon arrow shows, and key "1" switches guns over the next two frames.
		EngineLoop.Run(3.1f);
		Assert.True(lv1a.ArrowChangeWeapon.activeSelf);
		Input.KeysDown.Add("1");
		EngineLoop.Step();
		EngineLoop.Step();
		Assert.Equal("更换武器成功", lv1a.ArrowChangeLabel.text);
		Assert.Equal("请购买一把威力更大的散弹枪 ( 完成 )", Text);
		EngineLoop.Run(3.1f);
		// About 3 s after the switch the walk limit's collider centre is raised to 2, and within 7
		// s more the Lv1a object is destroyed.
		Assert.Equal(2, lv1a.Box.center.y);
		EngineLoop.Run(7);
		Assert.False(lv1a);

		Walk(40);
		Assert.True(lv1b.fire.activeSelf);
		// The wave trigger is still alive 1.1 s in because its enemies are not yet dead.
		EngineLoop.Run(1.1f);
		Assert.True(lv1b);
		foreach (Transform bug in ene1)
			Object.Destroy(bug.gameObject);
		EngineLoop.Step();
		EngineLoop.Step();
		// Destroying both bugs under Ene1 ends the objective. The destroyed component's fields can
		// still be read afterwards, and they show the next enemy group activated and the fire and
		// wall hidden.
		Assert.False(lv1b);
		Assert.True(lv1b.OtherEne[0].activeSelf);
		Assert.False(lv1b.fire.activeSelf || lv1b.LimitWalk.activeSelf);
		Walk(60);
		Assert.Equal("尽快找到出口,逃离这里( 完成 )", Text);
		AssertEnded();
		EngineLoop.Step();
		// Finishing the first mission level opens level index 1 one frame later.
		Assert.True(GameCtrl.LockLevel[1]);
	}

	[Fact]
	public void Mission2CountsTheLiveEnemiesOpensTheSwitchOnlyAtZeroAndExits()
	{
		Host.Start();
		CombatTests.Armed(45);
		Lv2a lv2a = null;
		Lv2b lv2b = null;
		Host.Load("Lv2_2b", () =>
		{
			Common();
			AiSpawnerManager ai = GameObject.Find("AiSpawner").GetComponent<AiSpawnerManager>();
			// The end screen's enemy plus this one gives the count of 2 in the mission text.
			CombatTests.Enemy(ai.gameObject, new Vector3(0, 0, 80));
			lv2a = Host.Make("Lv2a").AddComponent<Lv2a>();
			lv2a.AiMan = ai;
			lv2b = Trigger<Lv2b>(20);
			lv2b.AiMan = ai;
			lv2b.obj = banner;
			lv2b.Lv2a = lv2a.gameObject;
			lv2b.Box = Host.Make("Switch").AddComponent<BoxCollider>();
			Lv2c lv2c = Trigger<Lv2c>(40);
			lv2c.obj = banner;
			lv2c.EndUI = endUI;
			lv2c.EndStatistics = stats;
		});
		Assert.EndsWith("当前剩余怪物数量(2)", Text);
		Walk(20);
		// Entering the switch area with enemies alive does not complete the first objective.
		Assert.True(lv2a);
		foreach (Health enemy in GameObject.Find("AiSpawner").GetComponentsInChildren<Health>())
			Kill(enemy);
		EngineLoop.Step();
		Assert.EndsWith("(0)", Text);
		Walk(0);
		// Walking out and back in is needed to re-enter the trigger now that the count is 0.
		Walk(20);
		Assert.False(lv2a);
		Assert.Equal("清除该区域,并找到气控门开关 ( 完成 )", Text);
		EngineLoop.Run(1.1f);
		// 1.1 s after the switch objective completes, the text moves on to the exit and the switch
		// trigger is gone.
		Assert.Equal("逃离目标区域( 未完成 )", Text);
		Assert.False(lv2b);
		Walk(40);
		AssertEnded();
	}

	[Fact]
	public void Mission3FindsTheEggsDestroysBothNestsInEitherOrderAndEnds()
	{
		Host.Start();
		GameObject lv3b = null;
		Lv3c lv3c = null;
		Host.Load("Lv2_2c", () =>
		{
			Common();
			Lv3a lv3a = Trigger<Lv3a>(20);
			lv3a.obj = banner;
			lv3b = Host.Make("Lv3b", null, false);
			lv3b.AddComponent<Lv3b>().obj = banner;
			// Entering the Lv3a area activates the inactive Lv3b, which within 1.1 s shows the
			// nest objective and removes itself.
			lv3a.Lv3b = lv3b;
			lv3c = Host.Make("Lv3c").AddComponent<Lv3c>();
			lv3c.BugHome1 = new[] { Host.Make("Nest1a"), Host.Make("Nest1b") };
			lv3c.BugHome2 = new[] { Host.Make("Nest2") };
			lv3c.Box = Host.Make("Gate").AddComponent<BoxCollider>();
			lv3c.Glow = Host.Make("Glow").AddComponent<GlowChange>();
			lv3c.obj = banner;
			lv3c.EndUI = endUI;
			lv3c.EndStatistics = stats;
		});
		Assert.Equal("寻找虫卵，并发现母巢( 未完成 )", Text);
		Walk(20);
		Assert.Equal(Color.white, GameCtrl.Mission.color);
		EngineLoop.Run(1.1f);
		Assert.Equal("破坏虫卵，并摧毁母巢( 未完成 )\n摧毁母巢数量 (0 / 2)", Text);
		Assert.False(lv3b);

		Object.Destroy(lv3c.BugHome2[0]);
		EngineLoop.Step();
		EngineLoop.Step();
		// The single nest of the second group counts once it is gone. The first group counts only
		// when both of its nests are gone, giving 2 / 2.
		Assert.EndsWith("(1 / 2)", Text);
		Object.Destroy(lv3c.BugHome1[0]);
		Object.Destroy(lv3c.BugHome1[1]);
		EngineLoop.Step();
		EngineLoop.Step();
		Assert.EndsWith("(2 / 2)", Text);
		Assert.Equal(1, lv3c.Glow.signals);
		// On 2 / 2 the glow gets one signal and the gate's collider depth becomes 4, and the end
		// screen follows 1.1 s later.
		Assert.Equal(4, lv3c.Box.size.z);
		Assert.False(endUI.activeSelf);
		EngineLoop.Run(1.1f);
		AssertEnded();
	}

	[Fact]
	public void Mission4PlaysTheCameraClipThenCountsTheTowersDownAndEnds()
	{
		Host.Start();
		Lv4a lv4a = null;
		Host.Load("Lv2_2d", () =>
		{
			Common();
			lv4a = Host.Make("Lv4a").AddComponent<Lv4a>();
			lv4a.QiangTa = new GameObject[10];
			for (int i = 0; i < 10; i++)
			{
				lv4a.QiangTa[i] = Host.Make("Tower" + i);
				lv4a.QiangTa[i].AddComponent<Animation>().AddClip(new AnimationClip(), "JiQiang1Action");
			}
			// The camera clip's length of 2 s is what the 2 s run below waits out.
			lv4a.Anim = new AnimationClip { length = 2 };
			lv4a.AiManager = GameObject.Find("AiSpawner").GetComponent<AiSpawnerManager>();
			lv4a.obj = banner;
			lv4a.EndUI = endUI;
			lv4a.EndStatistics = stats;
		});
		PlayerMoveController move = GameCtrl.Player.GetComponent<PlayerMoveController>();
		HeightDepthOfField depth = GameCtrl.MainCamera.GetComponent<HeightDepthOfField>();
		Assert.True(GameCtrl.MainCamera.animation.isPlaying);
		// While the clip plays, player movement, depth of field and the main UI are all off.
		Assert.False(move.enabled || depth.enabled || GameCtrl.MainUI.activeSelf);
		// The spawner lists 11 enemies at this point.
		Assert.Equal(11, lv4a.AiManager.EnemyArray.length);
		EngineLoop.Run(2);
		// Once the clip has played its 2 s, the camera's Animation is removed and the three are
		// switched back on.
		Assert.Null(GameCtrl.MainCamera.animation);
		Assert.True(move.enabled && depth.enabled && GameCtrl.MainUI.activeSelf);

		for (int i = 0; i < 3; i++)
			Object.Destroy(lv4a.QiangTa[i]);
		EngineLoop.Step();
		EngineLoop.Step();
		EngineLoop.Step();
		// Three frames after three towers are destroyed the count reads 3 / 10.
		Assert.Equal("摧毁该区域所有防御塔\n已摧毁防御塔数( 3 / 10 )", Text);
		GameCtrl.DiedUIObj.SetActive(true);
		for (int i = 3; i < 10; i++)
			Object.Destroy(lv4a.QiangTa[i]);
		EngineLoop.Run(0.5f);
		// While the died UI is showing, the objective does not complete even with all 10 towers
		// gone. It completes on the frame after the UI hides.
		Assert.DoesNotContain("完成", Text);
		GameCtrl.DiedUIObj.SetActive(false);
		EngineLoop.Step();
		Assert.Equal("摧毁该区域所有防御塔 ( 完成 )\n已摧毁防御塔数( 10 / 10 )", Text);
		EngineLoop.Run(1.1f);
		AssertEnded();
	}

	[Fact]
	public void Mission5BlastsTheBlockadeTakesTheCardKillsTheGatekeeperAndExits()
	{
		Host.Start();
		Lv5a lv5a = null;
		Lv5c lv5c = null;
		Lv5d lv5d = null;
		Health blockade = null, card = null, door = null, gatekeeper = null;
		Host.Load("Lv2_3a", () =>
		{
			Common();
			lv5a = Host.Make("Lv5a").AddComponent<Lv5a>();
			lv5a.lable1 = Host.Make("Label1").AddComponent<UILabel>();
			lv5a.obj = banner;
			lv5a.Par1 = Host.Make("Par1", null, false);
			lv5a.Par2 = Host.Make("Par2", null, false);
			lv5a.Par3 = Host.Make("Par3", null, false);
			lv5a.Col = Host.Make("Blockade");
			blockade = Target(lv5a.gameObject, "OnExplode", "OnSignal");
			Lv5b lv5b = Trigger<Lv5b>(20);
			lv5b.obj = banner;
			lv5c = Trigger<Lv5c>(40);
			// The card and door stage starts inactive and is switched on by the Lv5b trigger.
			lv5c.gameObject.SetActive(false);
			lv5b.Lv5c = lv5c.gameObject;
			lv5c.lable1 = Host.Make("CardLabel").AddComponent<UILabel>();
			lv5c.lable2 = Host.Make("DoorLabel").AddComponent<UILabel>();
			lv5c.ObjErea1 = Host.Make("CardArea");
			lv5c.ObjErea2 = Host.Make("DoorArea");
			lv5c.obj = banner;
			lv5c.Box = Host.Make("Door").AddComponent<BoxCollider>();
			card = Target(lv5c.gameObject, "OnDamageSignal1", "OnDiedSignal1");
			door = Target(lv5c.gameObject, "OnDamageSignal2", "OnDiedSignal2");
			lv5d = Trigger<Lv5d>(60);
			lv5d.obj = banner;
			lv5d.CtrlBox = Host.Make("Control").AddComponent<BoxCollider>();
			lv5d.EneObj = Host.Make("Gatekeeper");
			// The gatekeeper sits under EneObj, and its die receivers are three empty entries, so
			// its death reaches no mission object directly.
			gatekeeper = Target(null, null, "OnDied");
			gatekeeper.transform.parent = lv5d.EneObj.transform;
			gatekeeper.dieSignals.receivers = new[] { new ReceiverItem(), new ReceiverItem(), new ReceiverItem() };
			Lv5e lv5e = Trigger<Lv5e>(80);
			lv5e.obj = banner;
			lv5e.EndUI = endUI;
			lv5e.EndStatistics = stats;
		});
		Assert.StartsWith("突破虫群的封锁防线", Text);
		Assert.Equal("引爆区域", lv5a.lable1.text);
		blockade.OnDamage(1, Vector3.forward);
		// Any damage to the blockade switches its label to the detonation text.
		Assert.Equal("引爆中......", lv5a.lable1.text);
		Kill(blockade);
		Assert.True(lv5a.Par1.activeSelf && !lv5a.Par2.activeSelf);
		// Death shows Par1 and not yet Par2. By 1.3 s Par3 is on and the blockade object Col has
		// been destroyed.
		EngineLoop.Run(1.3f);
		Assert.True(lv5a.Par3.activeSelf);
		Assert.False(lv5a.Col);
		Assert.EndsWith("支线任务: 摧毁已被封锁的道路( 完成 )", Text);

		Walk(20);
		Assert.True(lv5c.gameObject.activeSelf);
		Assert.EndsWith("需要电子门禁卡( 未完成 )", Text);
		card.OnDamage(1, Vector3.forward);
		Assert.Equal("门禁卡检索中......", lv5c.lable1.text);
		Kill(card);
		door.OnDamage(1, Vector3.forward);
		Kill(door);
		// After both targets die, OnSignal raises the door collider's centre to 2. Within 1.1 s
		// both target areas are removed and the door label shows success.
		lv5c.SendMessage("OnSignal");
		Assert.Equal(2, lv5c.Box.center.y);
		EngineLoop.Run(1.1f);
		Assert.False(lv5c.ObjErea1 || lv5c.ObjErea2);
		Assert.Equal("开启电子门成功", lv5c.lable2.text);
		Walk(40);
		Assert.EndsWith("电子门已被打开。( 完成 )", Text);
		Assert.False(lv5c);

		Walk(60);
		Assert.EndsWith("杀死守门人听风者尼古拉斯( 未完成 )", Text);
		Kill(gatekeeper);
		// Killing the gatekeeper under EneObj completes the objective and raises the control box's
		// centre to 2.
		Assert.EndsWith("杀死守门人听风者尼古拉斯( 完成 )", Text);
		Assert.Equal(2, lv5d.CtrlBox.center.y);
		Walk(80);
		Assert.Equal("打开气控门开关，离开此区域。( 完成 )", Text);
		Assert.False(endUI.activeSelf);
		EngineLoop.Run(1.1f);
		AssertEnded();
	}

	[Fact]
	public void Mission6RepairsTheTeleportersTakesThreeBombsPlacesThemBlastsAndExits()
	{
		Host.Start();
		Lv6a lv6a = null;
		Lv6b lv6b = null;
		Lv6c lv6c = null;
		Health table = null, trans = null, trans1 = null;
		Health[] bombs = new Health[3], places = new Health[3];
		Host.Load("Lv2_3b", () =>
		{
			Common();
			lv6b = Host.Make("Lv6b").AddComponent<Lv6b>();
			lv6b.obj = banner;
			lv6a = Trigger<Lv6a>(20);
			lv6a.Lv6bScript = lv6b;
			lv6a.obj = banner;
			lv6a.label1 = Host.Make("TableLabel").AddComponent<UILabel>();
			lv6a.label2 = Host.Make("TransLabel").AddComponent<UILabel>();
			lv6a.label3 = Host.Make("Trans1Label").AddComponent<UILabel>();
			lv6a.Box = Host.Make("TransBox").AddComponent<BoxCollider>();
			lv6a.Box1 = Host.Make("Trans1Box").AddComponent<BoxCollider>();
			lv6a.table = Host.Make("Table");
			lv6a.Trans = Host.Make("Trans");
			lv6a.Trans1 = Host.Make("Trans1");
			lv6a.Par1 = Host.Make("Par1");
			lv6a.Par2 = Host.Make("Par2");
			table = Target(lv6a.gameObject, "OnTableDamage", "OnTableDied");
			trans = Target(lv6a.gameObject, "OnTransDamage", "OnTransDied");
			trans1 = Target(lv6a.gameObject, "OnTransDamage1", "OnTransDied1");
			lv6b.Lv6aObj = lv6a.gameObject;
			lv6c = Trigger<Lv6c>(40);
			lv6c.gameObject.SetActive(false);
			lv6b.Lv6cObj = lv6c.gameObject;
			lv6c.obj = banner;
			lv6c.DisableAll = Host.Make("Fires");
			lv6c.ExplodeAll = Host.Make("ExplodeAll", null, false);
			lv6c.ExpPlane = Host.Make("ExpPlane", null, false);
			for (int i = 1; i <= 3; i++)
			{
				// Lv6b and Lv6c keep numbered fields for each of the three bombs, filled by name
				// in this loop.
				typeof(Lv6b).GetField("label" + i).SetValue(lv6b, Host.Make("BombLabel" + i).AddComponent<UILabel>());
				typeof(Lv6b).GetField("Bomb" + i).SetValue(lv6b, Host.Make("Bomb" + i));
				typeof(Lv6b).GetField("Erea" + i).SetValue(lv6b, Host.Make("Erea" + i));
				bombs[i - 1] = Target(lv6b.gameObject, "DamageBomb" + i, "CompleteBomb" + i);
				typeof(Lv6c).GetField("label" + i).SetValue(lv6c, Host.Make("PlaceLabel" + i).AddComponent<UILabel>());
				typeof(Lv6c).GetField("Bomb" + i).SetValue(lv6c, Host.Make("Placed" + i, null, false));
				typeof(Lv6c).GetField("Explode" + i).SetValue(lv6c, Host.Make("Explode" + i, null, false));
				places[i - 1] = Target(lv6c.gameObject, "OnBomb" + i + "Damage", "OnBomb" + i + "Died");
				// Each placement target also carries the box collider its slot uses.
				typeof(Lv6c).GetField("Box" + i).SetValue(lv6c, places[i - 1].gameObject.AddComponent<BoxCollider>());
			}
			Lv6d lv6d = Trigger<Lv6d>(60);
			lv6d.EndUI = endUI;
			lv6d.EndStatistics = stats;
		});
		Assert.EndsWith("(0 / 3) \n", Text);
		Walk(20);
		// Entering the area disables the trigger's own collider so it cannot fire again.
		Assert.False(lv6a.collider);
		Assert.EndsWith("工具(0 / 1)", Text);
		table.OnDamage(1, Vector3.forward);
		Assert.Equal("搜索工具中......", lv6a.label1.text);
		Kill(table);
		Assert.EndsWith("工具(1 / 1)", Text);
		// The tool counts 1 / 1 and the first teleporter's box is raised to 2. The two teleporters
		// then count up to 2 / 2, and 1.1 s later the table and both teleporters are destroyed.
		Assert.Equal(2, lv6a.Box.center.y);
		trans.OnDamage(1, Vector3.forward);
		Kill(trans);
		Assert.EndsWith("(1 / 2)", Text);
		Kill(trans1);
		Assert.EndsWith("(2 / 2)", Text);
		EngineLoop.Run(1.1f);
		Assert.False(lv6a.table || lv6a.Trans || lv6a.Trans1);

		for (int i = 0; i < 3; i++)
		{
			bombs[i].OnDamage(1, Vector3.forward);
			Kill(bombs[i]);
			// Each bomb picked up raises Lv6b's count by one, up to 3 / 3.
			Assert.Contains("(" + (i + 1) + " / 3)", lv6b.Intro1);
		}
		Assert.Equal("拿取炸药包成功", lv6b.label3.text);
		EngineLoop.Run(1.1f);
		// 1.1 s after the last bomb, Lv6a and Lv6b are destroyed, the placement stage is activated
		// and its first box is raised to 2.
		Assert.False(lv6b || lv6a);
		Assert.True(lv6c.gameObject.activeSelf);
		Assert.Equal(2, lv6c.Box1.center.y);
		Walk(40);
		Assert.Equal("发现3处炸药放置点，将炸药分别安放置对应位置(未完成)", Text);
		foreach (Health place in places)
		{
			place.OnDamage(1, Vector3.forward);
			Kill(place);
		}
		Assert.Equal("炸药包三放置完成", lv6c.label3.text);
		Assert.True(lv6c.Bomb1.activeSelf && lv6c.Bomb3.activeSelf);
		Assert.Equal("放置炸药包完成，炸药即将引爆。(未完成)", Text);
		// 2.1 s after the last placement the second charge has exploded. By 3.6 s the whole site
		// has gone off, the fires are hidden and Lv6c is destroyed.
		EngineLoop.Run(2.1f);
		Assert.True(lv6c.Explode2.activeSelf);
		Assert.False(lv6c.Bomb2.activeSelf);
		EngineLoop.Run(1.5f);
		Assert.True(lv6c.ExplodeAll.activeSelf && lv6c.ExpPlane.activeSelf);
		Assert.False(lv6c.DisableAll.activeSelf || lv6c);
		Assert.Equal("成功炸毁目标，请从安全门离开。(完成)", Text);
		Walk(60);
		AssertEnded();
	}

	[Fact]
	public void Mission7CountsDownHoldsOffTheWavesInTurnAndEndsWhenTheDownloadIsDone()
	{
		Host.Start();
		GameObject lv7b = null, lv7c = null;
		GameObject[] waves = new GameObject[2];
		Lv7d lv7d = null;
		Host.Load("Lv2_3c", () =>
		{
			Common();
			Lv7a lv7a = Trigger<Lv7a>(20);
			lv7a.obj = banner;
			lv7b = Host.Make("Lv7b", null, false);
			Lv7b waveScript = lv7b.AddComponent<Lv7b>();
			waveScript.obj = banner;
			lv7a.Lv7b = lv7b;
			waveScript.ActiveMonTrans = new Transform[2];
			for (int i = 0; i < 2; i++)
			{
				waves[i] = Host.Make("Wave" + i, null, false);
				waveScript.ActiveMonTrans[i] = Host.Make("Monsters", waves[i]).transform;
				Host.Make("Bug", waveScript.ActiveMonTrans[i].gameObject);
			}
			waveScript.ActiveMonster = waves;
			lv7c = Host.Make("Lv7c", null, false);
			Lv7c end = lv7c.AddComponent<Lv7c>();
			end.obj = banner;
			end.EndUI = endUI;
			end.EndStatistics = stats;
			end.AiMan = GameObject.Find("AiSpawner").GetComponent<AiSpawnerManager>();
			waveScript.Lv7c = lv7c;
			lv7d = Trigger<Lv7d>(40);
			lv7d.MonsterTrigger = new[] { Host.Make("MonsterTrigger").transform };
			Host.Make("Lurker", lv7d.MonsterTrigger[0].gameObject);
		});
		Assert.Equal("迅速通过传送门到达计算机控制中心( 未完成 )", Text);
		Walk(40);
		// Lv7d clears the objects under its MonsterTrigger when entered, even before the countdown
		// has started.
		Assert.Equal(0, lv7d.MonsterTrigger[0].childCount);
		Walk(20);
		Assert.EndsWith("还有15秒", Text);
		EngineLoop.Run(5);
		// The countdown reads 15 on entry and 11 five seconds later. After 16 s in all, the first
		// wave has been activated.
		Assert.EndsWith("还有11秒", Text);
		EngineLoop.Run(11);
		Assert.True(lv7b.activeSelf && waves[0].activeSelf);
		Assert.EndsWith("第1波虫群正在进攻。", Text);

		Object.Destroy(waves[0].transform.GetChild(0).GetChild(0).gameObject);
		EngineLoop.Run(2);
		Assert.True(waves[0]);
		EngineLoop.Run(1.1f);
		// Killing a wave's last bug does not remove the wave at once. It is gone by 3.1 s, when
		// the 15 s wait for the next wave begins.
		Assert.False(waves[0]);
		Assert.EndsWith("离下一波虫群进攻还有15秒", Text);
		EngineLoop.Run(15);
		Assert.True(waves[1].activeSelf);
		Assert.EndsWith("第2波虫群正在进攻。", Text);
		Object.Destroy(waves[1].transform.GetChild(0).GetChild(0).gameObject);
		GameCtrl.DiedUIObj.SetActive(true);
		// While the died UI is showing, the last wave does not finish even after 3.1 s.
		EngineLoop.Run(3.1f);
		Assert.False(lv7c.activeSelf);
		Assert.EndsWith("第2波虫群正在进攻。", Text);
		GameCtrl.DiedUIObj.SetActive(false);
		EngineLoop.Run(0.1f);
		// Within 0.1 s of the died UI hiding, the final stage is activated, Lv7b is destroyed and
		// the spawner's enemy has been removed.
		Assert.True(lv7c.activeSelf);
		Assert.False(lv7b);
		Assert.Equal("虫群进攻已被阻挡，绝密资料下载完成。( 完成 )", Text);
		Assert.False(GameObject.Find("AiSpawner/Enemy"));
		EngineLoop.Run(3.1f);
		AssertEnded();
	}

	[Fact]
	public void Mission8TurnsTheLasersOffOneByOneStopsFourControllersAndTakesTheDrawing()
	{
		Host.Start();
		Lv8b lv8b = null;
		Lv8d lv8d = null;
		Lv8e lv8e = null;
		Lv8f lv8f = null;
		Lv8g lv8g = null;
		Lv8h lv8h = null;
		GameObject lv8a = null;
		Host.Load("Lv2_3d", () =>
		{
			Common();
			lv8a = Host.Make("Lv8a");
			lv8a.AddComponent<Lv8a>().obj = banner;
			lv8b = Trigger<Lv8b>(20);
			lv8b.obj = banner;
			lv8b.Lv8aObj = lv8a;
			lv8b.LightRay = Host.Make("LightRay");
			Trigger<Lv8c>(30).obj = banner;
			lv8d = Trigger<Lv8d>(40);
			lv8d.obj = banner;
			lv8d.SorLight = Host.Make("StairLaser");
			lv8d.DesLight = Host.Make("NewLaser", null, false);
			lv8e = Trigger<Lv8e>(50);
			lv8e.obj = banner;
			lv8e.SorLight = Host.Make("UpperLaser");
			lv8f = Host.Make("Lv8f").AddComponent<Lv8f>();
			lv8f.SorLight = Host.Make("SideLaser");
			lv8g = Trigger<Lv8g>(60);
			lv8g.obj = banner;
			lv8g.Stairs = Host.Make("Stairs", null, false);
			lv8g.MultiLight = new GameObject[4];
			for (int i = 0; i < 4; i++)
				lv8g.MultiLight[i] = Host.Make("MultiLight" + i);
			lv8h = Trigger<Lv8h>(70);
			lv8h.obj = banner;
			lv8h.EndUI = endUI;
			lv8h.EndStatistics = stats;
		});
		HeightDepthOfField depth = GameCtrl.MainCamera.GetComponent<HeightDepthOfField>();
		Assert.Equal("潜入中央实验室内部，获取虫群DNA结构图纸(未完成)", Text);
		Walk(20);
		// The first area removes Lv8a and disables its own collider, and a controller kill sent to
		// Lv8b hides the light ray and destroys Lv8b.
		Assert.False(lv8a || lv8b.collider);
		Assert.EndsWith("寻找控制台关闭它。", Text);
		Kill(Target(lv8b.gameObject, null, "OnDied"));
		Assert.False(lv8b.LightRay.activeSelf || lv8b);
		Walk(30);
		// The Lv8c area turns the camera's depth of field off until the final kill turns it back
		// on.
		Assert.False(depth.enabled);
		Walk(40);
		Kill(Target(lv8d.gameObject, null, "OnDied"));
		Assert.True(lv8d.DesLight.activeSelf);
		// The stair controller swaps the stair laser for the new laser.
		Assert.False(lv8d.SorLight.activeSelf);
		Walk(50);
		Assert.EndsWith("成功到达上层，继续前进。", Text);
		Kill(Target(lv8e.gameObject, null, "OnDied"));
		Kill(Target(lv8f.gameObject, null, "OnDied"));
		// Lv8e and Lv8f each hide their own laser, and Lv8f is also destroyed.
		Assert.False(lv8e.SorLight.activeSelf || lv8f.SorLight.activeSelf || lv8f);

		Walk(60);
		Assert.EndsWith("已关闭激光控制器数量(0 / 4)", Text);
		for (int i = 0; i < 4; i++)
			Kill(Target(lv8g.gameObject, null, "OnDied"));
		Assert.EndsWith("(4 / 4)", Text);
		// Four controller kills give 4 / 4 and hide the last light. 2.1 s later the stairs appear
		// and Lv8g is destroyed.
		Assert.False(lv8g.MultiLight[3].activeSelf);
		EngineLoop.Run(2.1f);
		Assert.True(lv8g.Stairs.activeSelf);
		Assert.False(lv8g);
		Walk(70);
		Assert.Equal("迅速通过前方区域，并取得虫群DNA图纸。(未完成)", Text);
		Kill(Target(lv8h.gameObject, null, "OnDied"));
		Assert.Equal("成功下载虫群DNA图纸，任务完成。", Text);
		Assert.True(depth.enabled);
		EngineLoop.Run(2.1f);
		AssertEnded();
	}
}
