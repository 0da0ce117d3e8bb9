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
		GameObject ctrl = GameScene.Boot();
		EngineLoop.Step();
		return ctrl;
	}
}
