/*
 * Tests the paid flows: the unlock prompt that Lv2_2b raises on load, and the RMB buttons of the
 * store's weapon detail panel. Each test builds its objects through Host, steps the engine loop,
 * and clicks buttons. It then reads GameCtrl statics, the player's MainItem and MainGuns, and the
 * orders recorded on AndroidJavaObject. Until AndroidJavaObject.AnswerPaidForTest(true) is called,
 * the tests expect every order and pay code to be recorded, but no coins, items, gun or unlock to
 * be granted.
 */
using UnityEngine;
using Xunit;

public class PaidTests
{
	/// <summary>Lv2_2b's unlock prompt with its Yes and No buttons, and the level's AI.</summary>
	static GameObject BuildPrompt()
	{
		// The AiSpawner is found by name. GameObject.Find only sees active objects, so the tests
		// can show it disappear when the level is locked and come back after paying.
		GameObject ai = Host.Make("AiSpawner");
		ai.AddComponent<AiSpawnerManager>();
		GameObject prompt = Host.Make("ActivePrompt", null, false);
		// Yes, No and ActiveGame each get this same prompt as their obj, so all three act on one
		// shared object.
		Host.Make("Yes", prompt).AddComponent<ActiveGameYes>().obj = prompt;
		Host.Make("No", prompt).AddComponent<ActiveGameNo>().obj = prompt;
		Host.Make("ActiveGame").AddComponent<ActiveGame>().obj = prompt;
		return prompt;
	}

	[Fact]
	public void LockedGamePromptsOnLv2_2bStaysLockedWhenUnpaidAndNoGoesBack()
	{
		Host.Start();
		GameObject prompt = null;
		// The prompt is captured from inside the Host.Load callback, because that is the only
		// place it is built.
		Host.Load("Lv2_2b", () => prompt = BuildPrompt());
		// One step is enough for the level to show the prompt, set UnLockGameYes and leave the
		// AiSpawner unfindable.
		EngineLoop.Step();
		Assert.True(prompt.activeSelf);
		Assert.True(GameCtrl.UnLockGameYes);
		Assert.False(GameObject.Find("AiSpawner"));
		// With no paid answer, Yes still sends order 7 with PAYCODE_26. The game stays locked, the
		// prompt stays up and the money stays at 0.
		Host.Click(prompt.transform.Find("Yes"));
		Assert.Equal(7, AndroidJavaObject.Orders[0]);
		Assert.Equal("PAYCODE_26", GameCtrl.PayCode);
		Assert.True(GameCtrl.GameLocked);
		Assert.True(prompt.activeSelf);
		Assert.Equal(0, GameCtrl.Player.GetComponent<MainItem>().Money);
		// No leaves the locked level for Lv0_1.
		Host.Click(prompt.transform.Find("No"));
		Assert.Equal("Lv0_1", Application.loadedLevelName);
	}

	[Fact]
	public void PaidUnlockGivesItemsCoinsLiftsTheLockAndBringsTheAiBack()
	{
		Host.Start();
		GameObject prompt = null;
		Host.Load("Lv2_2b", () => prompt = BuildPrompt());
		EngineLoop.Step();
		// The paid answer is set before the click, so the order that Yes sends is answered as
		// paid.
		AndroidJavaObject.AnswerPaidForTest(true);
		Host.Click(prompt.transform.Find("Yes"));
		MainItem item = GameCtrl.Player.GetComponent<MainItem>();
		// A paid unlock is expected to give 10000 coins and one each of AutoReLive, TwentyPerHp
		// and TwentyPerSpeed.
		Assert.Equal(10000, item.Money);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { item.AutoReLive, item.TwentyPerHp, item.TwentyPerSpeed });
		Assert.False(GameCtrl.GameLocked || GameCtrl.UnLockGameYes || prompt.activeSelf);
		Assert.True(GameObject.Find("AiSpawner"));
		// GameLocked is still false after Host.Start(true), so the unlock outlives the restart.
		Host.Start(true);
		Assert.False(GameCtrl.GameLocked);
	}

	/// <summary>A store detail panel on a gun, with the money buttons of the store.</summary>
	static WeaponDetail BuildDetail(int gun)
	{
		// Every store piece hangs under StorePanel, so the tests can reach the prompt and money
		// buttons through detail.transform.parent.
		GameObject store = Host.Make("StorePanel");
		WeaponDetail detail = Host.Make("Detail", store).AddComponent<WeaponDetail>();
		detail.index = gun;
		GameObject buy = Host.Make("RMBForBuy", detail.gameObject);
		buy.AddComponent<UIButton>();
		buy.AddComponent<RMBForBuy>();
		GameObject levelUp = Host.Make("RMBForLevelUp", detail.gameObject);
		levelUp.AddComponent<UIButton>();
		levelUp.AddComponent<RMBForLevelUp>();
		// Four price digit slots are built. Each gets the component named RMBMoney0 to RMBMoney3,
		// looked up by name in the Game assembly.
		GameObject digits = Host.Make("Digits", Host.Make("Price", detail.gameObject));
		UIAtlas atlas = Host.Atlas();
		for (int i = 0; i < 4; i++)
		{
			GameObject digit = Host.Make("RMBMoney" + i, digits);
			digit.AddComponent<UISprite>().atlas = atlas;
			digit.AddComponent(System.Type.GetType("RMBMoney" + i + ", Game"));
		}
		// Gold1000 and ReLive1 share one prompt, label and Yes. Amount 1000 and Count 1 are the
		// quantities the paid section later expects to receive.
		GameObject prompt = Host.Make("RMBPrompt", store, false);
		RMBBuyItemYesOrNo yes = Host.Make("Yes", prompt).AddComponent<RMBBuyItemYesOrNo>();
		yes.obj = prompt;
		UILabel label = Host.Make("Label", prompt).AddComponent<UILabel>();
		RMBBuyGold gold = Host.Make("Gold1000", store).AddComponent<RMBBuyGold>();
		gold.Amount = 1000;
		gold.obj = prompt;
		gold.label = label;
		gold.rmb = yes;
		RMBBuyItemReLive relive = Host.Make("ReLive1", store).AddComponent<RMBBuyItemReLive>();
		relive.Count = 1;
		relive.obj = prompt;
		relive.label = label;
		relive.rmb = yes;
		return detail;
	}

	[Fact]
	public void MoneyButtonsSendTheirOrdersAndOnlyAPaidAnswerGivesGoldLivesAndGuns()
	{
		Host.Start();
		WeaponDetail detail = null;
		Host.Load("Lv0_1", () => detail = BuildDetail(6));
		GameObject store = detail.transform.parent.gameObject;
		RMBBuyItemYesOrNo yes = store.transform.Find("RMBPrompt/Yes").GetComponent<RMBBuyItemYesOrNo>();
		MainItem item = GameCtrl.Player.GetComponent<MainItem>();
		MainGuns guns = GameCtrl.Player.GetComponent<MainGuns>();
		// Gun 6 is not owned yet, so its buy button starts enabled.
		Assert.True(detail.transform.Find("RMBForBuy").GetComponent<UIButton>().isEnabled);
		Assert.Equal("s5", detail.gameObject.GetComponentInChildren<RMBMoney0>().GetComponent<UISprite>().spriteName);
		Transform digits = detail.transform.Find("Price/Digits");
		// The price is read from the WeaponGuns on the WeaponSlot under gun 6's entry in
		// guns.Guns. Changing RMBForBuy here shows on the panel after the next step.
		WeaponGuns prefab = guns.Guns[6].transform.Find("WeaponSlot").GetComponent<WeaponGuns>();
		// Worked layout: a price of 4 leaves digits 1 and 2 at x -1000. A price of 15 moves digit
		// 1 to -16. A price of 1280 also moves digit 2 to -46, 30 further left.
		foreach ((float price, float[] xs) in new[] { (4f, new[] { -1000f, -1000f }), (15f, new[] { -16f, -1000f }), (1280f, new[] { -16f, -46f }) })
		{
			prefab.RMBForBuy = price;
			EngineLoop.Step();
			Assert.Equal(xs, new[] { digits.Find("RMBMoney1").localPosition.x, digits.Find("RMBMoney2").localPosition.x });
		}
		prefab.RMBForBuy = 4;

		// The label quotes the price of 1000 coins before Yes is clicked.
		Host.Click(store.transform.Find("Gold1000"));
		Assert.Equal("购买1000金币需要RMB 2 元", yes.transform.parent.Find("Label").GetComponent<UILabel>().text);
		Host.Click(yes);
		Host.Click(store.transform.Find("ReLive1"));
		Host.Click(yes);
		Host.Click(detail.transform.Find("RMBForBuy"));
		// The three unpaid clicks send orders 1, 8 and 10 in click order, leaving PAYCODE_03 as
		// the pay code. No coins, relives or gun 6 are given.
		Assert.Equal(new[] { 1, 8, 10 }, AndroidJavaObject.Orders.ToArray());
		Assert.Equal("PAYCODE_03", GameCtrl.PayCode);
		Assert.Equal(0, item.Money + item.AutoReLive);
		Assert.False(guns.HaveGuns[6]);

		// The same clicks with a paid answer give 1000 coins, one AutoReLive and gun 6. The gun
		// also goes into equip slot 0.
		AndroidJavaObject.AnswerPaidForTest(true);
		Host.Click(store.transform.Find("Gold1000"));
		Host.Click(yes);
		Host.Click(store.transform.Find("ReLive1"));
		Host.Click(yes);
		Host.Click(detail.transform.Find("RMBForBuy"));
		Assert.Equal(1000, item.Money);
		Assert.Equal(1, item.AutoReLive);
		Assert.True(guns.HaveGuns[6]);
		Assert.Equal(6, guns.EquipGunsNum[0]);
		Assert.True(guns.EquipedGuns[0]);
		// A paid gun buy hides the detail panel. It is reopened and stepped so its buttons refresh
		// for an owned gun.
		Assert.False(detail.gameObject.activeSelf);
		detail.gameObject.SetActive(true);
		EngineLoop.Step();
		// An owned gun can't be bought again. One RMB level-up takes gun 6 to level 3, after which
		// that button is disabled too.
		Assert.False(detail.transform.Find("RMBForBuy").GetComponent<UIButton>().isEnabled);
		Host.Click(detail.transform.Find("RMBForLevelUp"));
		Assert.Equal(3, guns.GunLevel[6]);
		Assert.False(detail.transform.Find("RMBForLevelUp").GetComponent<UIButton>().isEnabled);

		// OnBuyOk is sent straight to GameCtrl with PAYCODE_01. With LevelJudge[5] set to 1, the
		// test expects LockLevel[6] to become true.
		GameCtrl.LevelJudge[5] = 1;
		GameObject.Find("GameCtrl").SendMessage("OnBuyOk", "PAYCODE_01");
		Assert.True(GameCtrl.LockLevel[6]);
	}

	[Fact]
	public void AGunWithNoMoneyPriceHidesItsBuyButton()
	{
		Host.Start();
		WeaponDetail detail = null;
		// Gun 45 has no RMB price, so its buy button is disabled and moved to x -8000.
		Host.Load("Lv0_1", () => detail = BuildDetail(45));
		Transform buy = detail.transform.Find("RMBForBuy");
		Assert.False(buy.GetComponent<UIButton>().isEnabled);
		Assert.Equal(-8000, buy.localPosition.x);
	}
}
