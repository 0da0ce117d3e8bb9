/*
 * Boots the game from a clean state, lets its frames run, then reads the static fields GameCtrl
 * filled and the player's MainItem and MainGuns to print levels, money, guns, panels, saved
 * progress and the pay wrapper.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds the boot scene, runs its frames and prints what GameCtrl set up.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// Reset without keepPrefs wipes the stored prefs, so each run starts with no saved
		// progress.
		EngineLoop.Reset();
		GameScene.Boot();
		// Boot runs only Awake and OnEnable; Start and Update first run in these steps, about
		// thirty of them at the default 1/30 s.
		EngineLoop.Run(1);

		MainItem item = GameCtrl.Player.GetComponent<MainItem>();
		MainGuns guns = GameCtrl.Player.GetComponent<MainGuns>();
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("levels open: " + string.Join(" ", Enumerable.Range(0, GameCtrl.LockLevel.Length).Where(i => GameCtrl.LockLevel[i])));
		Console.WriteLine("game locked: " + GameCtrl.GameLocked);
		Console.WriteLine("money: " + item.Money);
		Console.WriteLine("guns owned: " + guns.HaveGuns.Count(h => h));
		Console.WriteLine("equipped guns: " + string.Join(" ", guns.EquipGunsNum));
		// Prints true only when all four panels are inactive.
		Console.WriteLine("panels hidden: " + !(GameCtrl.DiedUIObj.activeSelf || GameCtrl.MainUI.activeSelf || GameCtrl.EquipUI.activeSelf || GameCtrl.StoreUI.activeSelf));
		Console.WriteLine("progress saved: " + PlayerPrefs.HasKey("LockLevel"));
		Console.WriteLine("pay wrapper started: " + AndroidJavaObject.Started);
	}
}
