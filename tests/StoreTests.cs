/*
 * Tests the coin store, the item shop and the equip screen. BuildStore hangs everything under
 * StoreUI's GunType: the tab scripts, two entries (gun 45 in group Type0, gun 12 in Type7), the
 * detail panel with its labels and seven price digits, and the buy and level-up prompts.
 * OpenDetail loads Lv2_2a, shows the store and clicks one Type0 entry. Tests then click through
 * Host and check the player's MainItem and MainGuns, GameCtrl.StoreType and the saved PlayerPrefs.
 * CombatTests.Armed supplies owned guns where a test needs them.
 */
using System;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Order matches the expected texts in the first test, where the labels are compared in this
	/// order.
	/// </summary>
	static readonly Type[] StoreLabels = { typeof(Name), typeof(Intro), typeof(Intro2), typeof(FireForce), typeof(Speed), typeof(Distance),
		typeof(DisTime), typeof(BulletNum), typeof(Lv2), typeof(Lv3), typeof(Lv4), typeof(Level) };
	/// <summary>
	/// The first six are checked by text and the last three by colour in the equip test.
	/// </summary>
	static readonly Type[] EquipLabels = { typeof(EBulletNum), typeof(EDisTime), typeof(EDistance), typeof(EFireForce), typeof(ESpeed),
		typeof(ELevel), typeof(ELv2), typeof(ELv3), typeof(ELv4) };

	/// <summary>
	/// Returns the UILabel rather than the script, since the tests read text and colour from the
	/// label.
	/// </summary>
	static UILabel Label(Type script, GameObject parent)
	{
		GameObject go = Host.Make(script.Name, parent);
		UILabel label = go.AddComponent<UILabel>();
		go.AddComponent(script);
		return label;
	}

	/// <summary>
	/// Returns the script. The UIButton is added so tests can read isEnabled on the same object.
	/// </summary>
	static T Button<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = Host.Make(name, parent);
		go.AddComponent<UIButton>();
		return go.AddComponent<T>();
	}

	/// <summary>The store's tree under its GunType: tabs, entries in their groups, and the detail
	/// panel with its labels, price digits and the coin buy and level-up prompts.</summary>
	internal static GameObject BuildStore()
	{
		// GunType is found by path, so StoreUI must already hold Camera/Anchor/Panel/GunType with
		// the Type0 and Type7 groups used below.
		GameObject gunType = GameCtrl.StoreUI.transform.Find("Camera/Anchor/Panel/GunType").gameObject;
		foreach (Type tab in new[] { typeof(HandGun), typeof(MachineGun), typeof(EnergyGun), typeof(ExplodeGun), typeof(InjectGun),
			typeof(MagicGun), typeof(MaxGun), typeof(ShootGun), typeof(AssistGun) })
			Host.Make(tab.Name, gunType).AddComponent(tab);
		// Gun 45 goes into group Type0 and gun 12 into Type7, the group the ShootGun tab shows.
		foreach ((int gun, int group) in new[] { (45, 0), (12, 7) })
		{
			GameObject entry = Host.Make("Entry" + gun, gunType.transform.Find("Type" + group).gameObject);
			entry.AddComponent<StoreGunIndex>().index = gun;
			// This Equip sprite switches to shop_yibuy once the gun is owned.
			Host.Make("Equip", entry).AddComponent<UISprite>();
		}
		GameObject detail = Host.Make("Detail", gunType);
		detail.AddComponent<WeaponDetail>();
		foreach (Type label in StoreLabels)
			Label(label, detail);
		GameObject digits = Host.Make("Digits", Host.Make("Price", detail));
		UIAtlas atlas = Host.Atlas();
		// Seven digit slots, DOLMoney0 to DOLMoney6, each with the matching component looked up by
		// name in the Game assembly.
		for (int i = 0; i <= 6; i++)
		{
			GameObject digit = Host.Make("DOLMoney" + i, digits);
			digit.AddComponent<UISprite>().atlas = atlas;
			digit.AddComponent(Type.GetType("DOLMoney" + i + ", Game"));
		}
		// The buy and level-up prompts mirror each other. A button opens its prompt, Yes writes
		// the price text into Descript and acts on the prompt, and No hides it.
		GameObject buyPrompt = Host.Make("BuyPrompt", detail, false);
		Button<DorForBuy>("DorForBuy", detail).YesOrNo = buyPrompt;
		DOLBuyYes buyYes = Host.Make("Yes", buyPrompt).AddComponent<DOLBuyYes>();
		buyYes.yesorno = buyPrompt;
		buyYes.Descript = Host.Make("Descript", buyPrompt).AddComponent<UILabel>();
		Host.Make("No", buyPrompt).AddComponent<DOLBuyNo>().obj = buyPrompt;
		GameObject levelPrompt = Host.Make("LevelUpPrompt", detail, false);
		Button<DorForLevelUp>("DorForLevelUp", detail).obj = levelPrompt;
		LevelUpYes levelYes = Host.Make("Yes", levelPrompt).AddComponent<LevelUpYes>();
		levelYes.yesorno = levelPrompt;
		levelYes.Descript = Host.Make("Descript", levelPrompt).AddComponent<UILabel>();
		Host.Make("No", levelPrompt).AddComponent<LevelUpNo>().obj = levelPrompt;
		// Close sits under StoreUI itself, not under GunType.
		Host.Make("Close", GameCtrl.StoreUI).AddComponent<StoreClose>();
		return detail;
	}

	static string Text(GameObject detail, string child) { return detail.transform.Find(child).GetComponent<UILabel>().text; }

	[Fact]
	public void TheStoreOpensShowsATabsGroupAndAnEntrysDetailWithItsWordsAndPrice()
	{
		Host.Start();
		GameObject detail = BuildStore();
		Host.Load("Lv2_2a", () => Host.GameInfo());
		StoreOnOff open = Host.Make("StoreButton").AddComponent<StoreOnOff>();
		GameObject marker = Host.Make("NewGuns");
		// The NewGuns marker covers guns 45 and 12. It stays visible while they are unowned and is
		// hidden once both are owned.
		marker.AddComponent<NewGuns>().Type = new[] { 45, 12 };
		// Opening the store hides MainUI and leaves the detail panel hidden until an entry is
		// clicked.
		Host.Click(open);
		Assert.True(GameCtrl.StoreUI.activeSelf);
		Assert.False(GameCtrl.MainUI.activeSelf || detail.activeSelf);
		TotalType type = GameCtrl.StoreType;
		// The ShootGun tab sets mType to 7 and shows only group 7.
		Host.Click(type.transform.Find("ShootGun"));
		Assert.Equal(7, type.mType);
		Assert.True(type.TypeGuns[7].activeSelf);
		Assert.False(type.TypeGuns[0].activeSelf);
		Host.Click(type.transform.Find("HandGun"));
		Host.Click(type.transform.Find("Type0/Entry45"));
		Assert.True(detail.activeSelf);
		// Gun 45's expected texts, in StoreLabels order.
		Assert.Equal(new[] { "Gun 45", "Intro of gun 45", "More on gun 45", "20", "极快", "很远", "1", "10",
			"Lv2 upgrade of gun 45", "Lv3 upgrade of gun 45", "Lv4 upgrade of gun 45", "1" },
			Array.ConvertAll(StoreLabels, t => Text(detail, t.Name)));
		Transform digits = detail.transform.Find("Price/Digits");
		Assert.Equal(new[] { "s1", "s1", "s1", "s6" }, Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => digits.GetChild(i).GetComponent<UISprite>().spriteName));
		// Four digits sit 15 apart at 29, 14, -1 and -16, and the fifth slot is moved to -1000.
		Assert.Equal(new[] { 29f, 14f, -1f, -16f, -1000f }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => digits.GetChild(i).localPosition.x));
		Host.Click(type.transform.Find("ShootGun"));
		Host.Click(type.transform.Find("Type7/Entry12"));
		Assert.Equal("Gun 12", Text(detail, "Name"));
		Assert.True(marker.activeSelf);

		MainGuns guns = GameCtrl.Player.GetComponent<MainGuns>();
		// Owning both guns hides the marker on the next step and switches gun 12's Equip sprite.
		guns.HaveGuns[45] = guns.HaveGuns[12] = true;
		EngineLoop.Step();
		Assert.False(marker.activeSelf);
		Assert.Equal("shop_yibuy", type.transform.Find("Type7/Entry12/Equip").GetComponent<UISprite>().spriteName);
		Host.Click(GameCtrl.StoreUI.transform.Find("Close"));
		Assert.False(GameCtrl.StoreUI.activeSelf);
		Assert.True(GameCtrl.MainUI.activeSelf);

		// Lv0_1 uses its own store pair. StoreOnOffLv0_1 and StoreCloseLv0_1 swap the MainUI and
		// StoreUI objects assigned to them.
		GameObject choose = null, lvStore = null;
		Host.Load("Lv0_1", () =>
		{
			choose = Host.Make("MainUIChooseLv");
			lvStore = Host.Make("LvStore", null, false);
		});
		StoreOnOffLv0_1 lvOpen = Host.Make("LvStoreButton", choose).AddComponent<StoreOnOffLv0_1>();
		lvOpen.MainUI = choose;
		lvOpen.StoreUI = lvStore;
		StoreCloseLv0_1 lvClose = Host.Make("LvClose", lvStore).AddComponent<StoreCloseLv0_1>();
		lvClose.MainUI = choose;
		lvClose.StoreUI = lvStore;
		Host.Click(lvOpen);
		Assert.True(lvStore.activeSelf && !choose.activeSelf);
		Host.Click(lvClose);
		Assert.True(choose.activeSelf && !lvStore.activeSelf);
		// In Lv0_1, closing the shared StoreUI brings back MainUIChooseLv.
		choose.SetActive(false);
		GameCtrl.StoreUI.SetActive(true);
		Host.Click(GameCtrl.StoreUI.transform.Find("Close"));
		Assert.True(choose.activeSelf);
		Assert.False(GameCtrl.StoreUI.activeSelf);
	}

	/// <summary>
	/// Only entries under Type0 can be opened this way.
	/// </summary>
	static GameObject OpenDetail(int gun)
	{
		GameObject detail = BuildStore();
		Host.Load("Lv2_2a", () => Host.GameInfo());
		GameCtrl.StoreUI.SetActive(true);
		GameCtrl.MainUI.SetActive(false);
		EngineLoop.Step();
		Host.Click(GameCtrl.StoreType.transform.Find("Type0/Entry" + gun));
		return detail;
	}

	[Fact]
	public void BuyingWithCoinsChargesOwnsAndEquipsAndShortOfCoinsOnlySwitchesTheTab()
	{
		Host.Start();
		GameObject detail = OpenDetail(45);
		MainItem item = GameCtrl.Player.GetComponent<MainItem>();
		MainGuns guns = GameCtrl.Player.GetComponent<MainGuns>();
		Transform buy = detail.transform.Find("DorForBuy");
		// Unowned gun 45 shows an enabled buy button at x -80.
		Assert.True(buy.GetComponent<UIButton>().isEnabled);
		Assert.Equal(-80, buy.localPosition.x);
		Host.Click(buy);
		Host.Click(detail.transform.Find("BuyPrompt/No"));
		Assert.False(detail.transform.Find("BuyPrompt").gameObject.activeSelf);

		// 4000 coins is short of the 5000 price. Yes charges nothing, hides the detail panel and
		// switches the tab to 7.
		item.Money = 4000;
		Host.Click(buy);
		Assert.Equal("购买需要$: 5000，金币不足！", detail.transform.Find("BuyPrompt/Descript").GetComponent<UILabel>().text);
		Host.Click(detail.transform.Find("BuyPrompt/Yes"));
		Assert.Equal(4000, item.Money);
		Assert.False(guns.HaveGuns[45] || detail.activeSelf);
		Assert.Equal(7, GameCtrl.StoreType.mType);

		// With 6000 the buy charges 5000, leaving 1000. Gun 45 is owned and goes into slot 0, the
		// other slots stay -1, and the money is saved as the fourth field of MainItem.
		item.Money = 6000;
		Host.Click(GameCtrl.StoreType.transform.Find("HandGun"));
		Host.Click(GameCtrl.StoreType.transform.Find("Type0/Entry45"));
		Host.Click(buy);
		Host.Click(detail.transform.Find("BuyPrompt/Yes"));
		Assert.Equal(1000, item.Money);
		Assert.True(guns.HaveGuns[45]);
		Assert.Equal(new[] { 45, -1, -1 }, guns.EquipGunsNum);
		Assert.Equal("1000", PlayerPrefs.GetString("MainItem").Split('|')[3]);
		detail.SetActive(true);
		EngineLoop.Step();
		// An owned gun's buy button is disabled.
		Assert.False(buy.GetComponent<UIButton>().isEnabled);
		// Switching the panel to gun 6 moves the buy button to x -8000.
		detail.GetComponent<WeaponDetail>().index = 6;
		EngineLoop.Step();
		Assert.Equal(-8000, buy.localPosition.x);
	}

	[Fact]
	public void LevellingUpWithCoinsChargesTheLevelsPriceAndStopsAtThree()
	{
		Host.Start();
		// CombatTests.Armed(45) supplies the player's MainGuns with gun 45 in EquipedGuns[0],
		// which the damage check below reads.
		MainGuns guns = CombatTests.Armed(45);
		GameObject detail = OpenDetail(45);
		MainItem item = GameCtrl.Player.GetComponent<MainItem>();
		Transform levelUp = detail.transform.Find("DorForLevelUp");
		// Level 1 costs 300: the money goes from 1000 to 700, GunLevel becomes 1, and the equipped
		// gun's damage per second reads 21.
		item.Money = 1000;
		Host.Click(levelUp);
		Assert.Equal("升级需要$: 300。", detail.transform.Find("LevelUpPrompt/Descript").GetComponent<UILabel>().text);
		Host.Click(detail.transform.Find("LevelUpPrompt/Yes"));
		Assert.Equal(700, item.Money);
		Assert.Equal(1, guns.GunLevel[45]);
		Assert.Equal(21, guns.EquipedGuns[0].GetComponentInChildren<WeaponGuns>().mDamagePerSecond);
		Host.Click(levelUp);
		// No charges nothing.
		Host.Click(detail.transform.Find("LevelUpPrompt/No"));
		Assert.Equal(700, item.Money);
		// Level 2 costs 600, taking the money from 700 to 100.
		Host.Click(levelUp);
		Host.Click(detail.transform.Find("LevelUpPrompt/Yes"));
		Assert.Equal(100, item.Money);
		// With 100 coins the next level is short. Like a short buy, it charges nothing, keeps
		// level 2, hides the detail panel and switches the tab to 7.
		Host.Click(levelUp);
		Host.Click(detail.transform.Find("LevelUpPrompt/Yes"));
		Assert.Equal(100, item.Money);
		Assert.Equal(2, guns.GunLevel[45]);
		Assert.True(GameCtrl.StoreUI.activeSelf);
		Assert.False(detail.activeSelf);
		Assert.Equal(7, GameCtrl.StoreType.mType);

		// A third level, added directly, disables the level-up button on the next step.
		guns.AddGunLevel(45);
		detail.SetActive(true);
		EngineLoop.Step();
		Assert.False(levelUp.GetComponent<UIButton>().isEnabled);
		// Gun 36's panel with the prompt already open quotes 300 and the short-of-coins text,
		// since only 100 coins remain.
		detail.GetComponent<WeaponDetail>().index = 36;
		detail.transform.Find("LevelUpPrompt").gameObject.SetActive(true);
		EngineLoop.Step();
		Assert.Equal("升级需要$: 300，金币不足！", detail.transform.Find("LevelUpPrompt/Descript").GetComponent<UILabel>().text);
	}

	[Fact]
	public void TheItemShopWarnsWhenShortChargesAndAddsItemsAndCancelCloses()
	{
		Host.Start();
		GameObject prompt = Host.Make("ItemPrompt", null, false);
		DOLBuyItem yes = Host.Make("Yes", prompt).AddComponent<DOLBuyItem>();
		yes.obj = prompt;
		Cancle cancel = Host.Make("Cancel", prompt).AddComponent<Cancle>();
		UILabel label = Host.Make("Label", prompt).AddComponent<UILabel>();
		// Four BuyItem buttons share one prompt, label and DOLBuyItem. Type tells them apart.
		BuyItem[] items = new BuyItem[4];
		for (int i = 0; i < 4; i++)
		{
			items[i] = Host.Make("Item" + i).AddComponent<BuyItem>();
			items[i].Type = i;
			items[i].DOLYesOrNo = prompt;
			items[i].DOLLabel = label;
			items[i].DolBuy = yes;
		}
		EngineLoop.Step();
		MainItem item = GameCtrl.Player.GetComponent<MainItem>();
		item.Money = 2500;
		// With 2500 coins, item 3 (price 3000) gets the short-coins label. Yes then charges
		// nothing and closes the prompt.
		Host.Click(items[3]);
		Assert.Equal("购买此道具需$: 3000。金币数量不足！", label.text);
		Host.Click(yes);
		Assert.Equal(2500, item.Money);
		Assert.False(prompt.activeSelf);
		// Items 1 and 2 together spend all 2500, item 1 quoting 2000. Item 0 is cancelled.
		// Afterwards TwentyPerSpeed is 10 and TwentyPerHp is 1.
		Host.Click(items[1]);
		Assert.Equal("购买此道具需$: 2000。", label.text);
		Host.Click(yes);
		Host.Click(items[2]);
		Host.Click(yes);
		Host.Click(items[0]);
		Host.Click(cancel);
		Assert.False(prompt.activeSelf);
		Assert.Equal(0, item.Money);
		Assert.Equal(new[] { 10, 1 }, new[] { item.TwentyPerSpeed, item.TwentyPerHp });
	}

	[Fact]
	public void TheEquipScreenMarksOwnedGunsEquipsIntoTheChosenSlotAndShowsUpgradedValues()
	{
		Host.Start();
		// Guns 45 and 12 come from CombatTests.Armed. Gun 40 is made owned below, and gun 20 stays
		// unowned.
		MainGuns guns = CombatTests.Armed(45, 12);
		GameObject gunType = GameCtrl.EquipUI.transform.Find("Camera/Anchor/Panel/GunType").gameObject;
		GameObject detail = Host.Make("Detail", gunType, false);
		detail.AddComponent<WeaponDetail>();
		UILabel[] labels = Array.ConvertAll(EquipLabels, t => Label(t, detail));
		Host.Make("Equip", detail).AddComponent<EquipWeap>();
		WeaponIndex[] entries = new WeaponIndex[3];
		int[] shown = { 45, 20, 40 };
		for (int i = 0; i < 3; i++)
		{
			// Every entry hangs under GunType's first child.
			entries[i] = Button<WeaponIndex>("Weapon" + shown[i], gunType.transform.GetChild(0).gameObject);
			entries[i].index = shown[i];
			Host.Make("Gun", entries[i].gameObject).AddComponent<UISprite>();
			Host.Make("Equip", entries[i].gameObject);
		}
		Host.Make("Close", gunType).AddComponent<Close>();
		Host.Load("Lv2_2a", () => Host.GameInfo());
		guns.HaveGuns[40] = true;
		guns.AddGunLevel(45);
		guns.AddGunLevel(45);
		GameCtrl.EquipUI.SetActive(true);
		GameCtrl.MainUI.SetActive(false);
		// ChangeGunIndex 2 picks the third equip slot for the next Equip click.
		guns.ChangeGunIndex = 2;
		EngineLoop.Step();
		// Unowned gun 20 is disabled with its Gun sprite at alpha 0.5. Only equipped gun 45 shows
		// its Equip marker, while owned gun 40 doesn't.
		Assert.True(entries[0].GetComponent<UIButton>().isEnabled);
		Assert.False(entries[1].GetComponent<UIButton>().isEnabled);
		Assert.Equal(0.5f, entries[1].transform.Find("Gun").GetComponent<UISprite>().color.a);
		Assert.True(entries[0].transform.Find("Equip").gameObject.activeSelf);
		Assert.False(entries[2].transform.Find("Equip").gameObject.activeSelf);

		Host.Click(entries[0]);
		// The labels of gun 45, raised two levels, are read as text for the first six and as
		// colour for the last three.
		Assert.Equal(new[] { "12", "1", "很远", "21", "很快", "3" }, Array.ConvertAll(labels[..6], l => l.text));
		Assert.Equal(new[] { Color.white, Color.white, Color.green }, Array.ConvertAll(labels[6..], l => l.color));
		// Equipping gun 40 puts it into slot 2, hides the equip screen and its detail, and shows
		// MainUI again.
		Host.Click(entries[2]);
		Host.Click(detail.transform.Find("Equip"));
		Assert.Equal(new[] { 45, 12, 40 }, guns.EquipGunsNum);
		Assert.False(GameCtrl.EquipUI.activeSelf || detail.activeSelf);
		Assert.True(GameCtrl.MainUI.activeSelf);
		GameCtrl.EquipUI.SetActive(true);
		EngineLoop.Step();
		// Close, under GunType, also hides the equip screen and brings back MainUI.
		Host.Click(gunType.transform.Find("Close"));
		Assert.False(GameCtrl.EquipUI.activeSelf);
		Assert.True(GameCtrl.MainUI.activeSelf);
	}
}
