using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a fresh process would: a clean engine, GameCtrl's statics as they start, and
/// the example's boot scene run for a frame.
/// </summary>
public static class Host
{
	public static GameObject Start(bool keepPrefs = false)
	{
		EngineLoop.Reset(keepPrefs);
		GameCtrl.LockLevel = new bool[15];
		GameCtrl.LevelJudge = new int[15];
		GameCtrl.SignUp = new bool[7];
		GameCtrl.GameLocked = true;
		GameCtrl.UnLockGameYes = false;
		GameCtrl.GameTotalTime = -1.0f;
		GameCtrl.WitchLevel = null;
		EndUIStatistics.MonsterAmount = EndUIStatistics.HurtData = EndUIStatistics.GetMoney = EndUIStatistics.DestroyBox = 0;
		GameObject ctrl = GameScene.Boot();
		EngineLoop.Step();
		return ctrl;
	}

	/// <summary>Loads a level as the game does, the test's builder standing in for its scene data.</summary>
	public static void Load(string level, System.Action build = null)
	{
		EngineLoop.SceneBuilder = name => build?.Invoke();
		Application.LoadLevel(level);
		EngineLoop.Step();
		EngineLoop.Step();
	}

	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = GameScene.Make(name, parent);
		go.SetActive(active);
		return go;
	}

	/// <summary>A click, and the frame that follows it.</summary>
	public static void Click(Component button)
	{
		button.gameObject.SendMessage("OnClick");
		EngineLoop.Step();
	}

	/// <summary>A level's popup: GameInfo, whose Start shows the main UI and lets the guns fire.</summary>
	public static GameObject GameInfo()
	{
		GameObject info = Make("GameInfo");
		GameObject popup = Make("Popup", info);
		popup.AddComponent<UILabel>();
		popup.AddComponent<Animation>();
		info.AddComponent<GameInfo>().Obj = popup;
		UICamera.currentCamera = Make("UICamera").AddComponent<Camera>();
		return popup;
	}

	/// <summary>The HUD's first gun slot button, sized 90 pixels at the screen's centre.</summary>
	public static EZGun1Sprite GunSlot(UIAtlas atlas)
	{
		GameObject slot = Make("EZGun1");
		EZGun1Sprite ez = slot.AddComponent<EZGun1Sprite>();
		ez.sprite = slot.AddComponent<UISprite>();
		ez.sprite.atlas = atlas;
		ez.RectTrans = Make("Rect").transform;
		ez.RectTrans.localScale = new Vector3(90, 90, 1);
		ez.DelayProcess = Make("Delay").AddComponent<UISprite>();
		return ez;
	}

	/// <summary>An atlas whose sprite i is named "s" + i.</summary>
	public static UIAtlas Atlas(int count = 60)
	{
		UIAtlas atlas = Make("Atlas").AddComponent<UIAtlas>();
		for (int i = 0; i < count; i++)
			atlas.spriteList.Add(new UIAtlas.Sprite { name = "s" + i });
		return atlas;
	}
}
