/*
 * Checks the level select screen. Swipes move the focused slot. Clicking a locked slot opens a
 * coin unlock prompt or starts a money purchase, clicking an unfocused slot moves focus to it, and
 * clicking the focused open slot shows the loading bar and loads the level.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	/// <summary>
	/// Levels[i] is both slot i's level and the index used in GameCtrl.LockLevel and LevelJudge.
	/// </summary>
	static readonly string[] Levels = { "Lv2_2a", "Lv2_2b", "Lv2_2c", "Lv2_2d", "Lv2_3a", "Lv2_3b", "Lv2_3c", "Lv2_3d" };

	/// <summary>The level select scene "Lv0_1": eight slots, two of them priced in coins, two in money.</summary>
	static ChooseLv[] Build()
	{
		GameObject root = Host.Make("ChooseLv");
		ChooseLvReal real = Host.Make("Real", root).AddComponent<ChooseLvReal>();
		real.ListPanel = Host.Make("List", root);
		real.MovePoint = Host.Make("MovePoint", root);
		real.Scene = Host.Make("Scene", root);
		real.Loading = Host.Make("Loading", root, false);
		real.LoadingPorgress = Host.Make("Bar", real.Loading).AddComponent<UISprite>();
		real.UnLockYesOrNo = Host.Make("UnLock", root, false);
		real.UnLockLabel = Host.Make("Label", real.UnLockYesOrNo).AddComponent<UILabel>();
		real.UnLockDOL = Host.Make("Yes", real.UnLockYesOrNo).AddComponent<DOLUnLockLv>();
		real.UnLockDOL.obj = real.UnLockYesOrNo;
		ChooseLv[] slots = new ChooseLv[8];
		for (int i = 0; i < 8; i++)
		{
			slots[i] = Host.Make("Slot" + i, real.ListPanel).AddComponent<ChooseLv>();
			slots[i].Real = real;
			slots[i].Index = i;
			slots[i].Sprite = slots[i].gameObject.AddComponent<UISprite>();
			slots[i].LockSprite = Host.Make("Lock", slots[i].gameObject);
			slots[i].LvString = Levels[i];
			// Slots 2 and 3 cost 2000 coins, and slots 6 and 7 carry a money price of 1.
			slots[i].UnLockDOL = i == 2 || i == 3 ? 2000 : 0;
			slots[i].UnLockRMB = i >= 6 ? 1 : 0;
			GameObject judge = Host.Make("Judge", slots[i].gameObject);
			judge.AddComponent<UISprite>();
			judge.AddComponent<ChooseLvJudge>().WhitchLv = i;
		}
		GameObject tips = Host.Make("Tips", root);
		tips.AddComponent<UILabel>();
		tips.AddComponent<ChooseLvTips>().Tips = new[] { "tip one", "tip two" };
		return slots;
	}

	[Fact]
	public void SwipesMoveFocusLockedSlotsOfferUnlocksAndAnOpenFocusedSlotLoads()
	{
		Host.Start();
		GameCtrl.LevelJudge[0] = 2;
		GameCtrl.LevelJudge[1] = 3;
		GameCtrl.LevelJudge[5] = 1;
		MainItem item = GameCtrl.Player.GetComponent<MainItem>();
		item.Money = 500;
		ChooseLv[] slots = null;
		Host.Load("Lv0_1", () => slots = Build());
		ChooseLvReal real = slots[0].Real;
		Assert.Equal(0, real.list_DefaultIndex);
		Assert.Contains(GameObject.Find("Tips").GetComponent<UILabel>().text, new[] { "tip one", "tip two" });
		// A stored judge of 2 shows as "end_A", and a slot with judge 0 hides its grade.
		Assert.Equal("end_A", slots[0].transform.Find("Judge").GetComponent<UISprite>().spriteName);
		Assert.False(slots[7].transform.Find("Judge").gameObject.activeSelf);
		// Slot 0 is always open, while slot 1 stays locked even though level 0 has a grade.
		Assert.False(slots[0].LockSprite.activeSelf);
		Assert.True(slots[1].LockSprite.activeSelf);

		slots[0].SendMessage("OnDrag", new Vector2(-3, 0));
		slots[0].SendMessage("OnPress");
		Assert.Equal(1, real.list_DefaultIndex);
		// A leftward drag moves focus one slot right, shifting MovePoint by −100. Two rightward
		// drags return focus to 0 and do not go below it.
		Assert.Equal(new Vector3(-100, 1, 0), real.MovePoint.transform.localPosition);
		slots[0].SendMessage("OnDrag", new Vector2(3, 0));
		slots[0].SendMessage("OnPress");
		slots[0].SendMessage("OnDrag", new Vector2(3, 0));
		slots[0].SendMessage("OnPress");
		Assert.Equal(0, real.list_DefaultIndex);

		Host.Click(slots[2]);
		Assert.True(real.UnLockYesOrNo.activeSelf);
		Assert.Equal("解锁关卡需要$: 2000。金币不够！", real.UnLockLabel.text);
		Host.Click(real.UnLockDOL);
		// With 500 coins against a price of 2000, confirming spends nothing, leaves the level
		// locked and closes the prompt.
		Assert.Equal(500, item.Money);
		Assert.False(GameCtrl.LockLevel[2] || real.UnLockYesOrNo.activeSelf);
		item.Money = 5000;
		Host.Click(slots[2]);
		Host.Click(real.UnLockDOL);
		// At 5000 the unlock costs 2000, leaving 3000, and a price changed at run time is charged
		// too: 3000 − 1000 = 2000.
		Assert.Equal(3000, item.Money);
		Assert.True(GameCtrl.LockLevel[2]);
		slots[1].UnLockDOL = 1000;
		Host.Click(slots[1]);
		Host.Click(real.UnLockDOL);
		Assert.Equal(2000, item.Money);
		Assert.True(GameCtrl.LockLevel[1]);

		Host.Click(slots[6]);
		// A money-priced slot sends purchase order 25 and pay code "PAYCODE_01" instead of
		// unlocking.
		Assert.Equal(25, AndroidJavaObject.Orders[0]);
		Assert.Equal("PAYCODE_01", GameCtrl.PayCode);
		Assert.False(GameCtrl.LockLevel[6]);

		EngineLoop.Run(3);
		// The click on slot 6 moved focus there within 3 s. Clicks on an unfocused slot refocus it
		// without loading.
		Assert.Equal(6, real.list_currentIndex);
		Host.Click(slots[0]);
		Host.Click(slots[0]);
		Assert.True(real.Scene.activeSelf);
		EngineLoop.Run(2);
		Assert.Equal(0, real.list_currentIndex);
		Host.Click(slots[0]);
		Assert.False(real.Scene.activeSelf);
		Assert.True(real.Loading.activeSelf);
		EngineLoop.Step();
		// One frame into loading the bar reads 0.25, and the level has loaded within 0.5 s.
		Assert.Equal(0.25f, real.LoadingPorgress.fillAmount);
		EngineLoop.Run(0.5f);
		Assert.Equal("Lv2_2a", Application.loadedLevelName);
	}
}
