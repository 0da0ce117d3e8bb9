/*
 * Checks the persistence path through the game's save code. A fresh Host.Start hides the UI panels
 * and writes default progress. Values changed on the player's components and in GameCtrl's arrays
 * survive SaveAll and a second start. ReadAll reports false when nothing is stored. PlayerPrefsX
 * round-trips bool, int and float arrays and a Vector3, and gives empty arrays, a zero vector or a
 * filled default for missing keys.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void FreshStartSavesAndSecondStartReadsTheSameProgressBack()
	{
		Host.Start();
		// After a fresh start the died, main, equip and store panels all begin hidden.
		Assert.False(GameCtrl.DiedUIObj.activeSelf || GameCtrl.MainUI.activeSelf || GameCtrl.EquipUI.activeSelf || GameCtrl.StoreUI.activeSelf);
		Assert.Same(GameCtrl.StoreUI.transform, GameCtrl.StoreType.transform.root);
		Assert.True(AndroidJavaObject.Started);
		Assert.True(GameCtrl.UnLockGameYes);
		// LockLevel is stored as a '|'-joined string, and its first ten characters show level 0
		// unlocked and level 1 locked by default.
		Assert.Equal("True|False", PlayerPrefs.GetString("LockLevel").Substring(0, 10));

		MainItem item = GameCtrl.Player.GetComponent<MainItem>();
		MainGuns guns = GameCtrl.Player.GetComponent<MainGuns>();
		item.Money = 1234;
		item.AutoReLive = 2;
		GameCtrl.LockLevel[1] = true;
		GameCtrl.LevelJudge[0] = 2;
		guns.HaveGuns[45] = true;
		guns.EquipGunsNum[0] = 45;
		GameCtrl.SignUp[0] = true;
		// These edits are saved here so that the restart below can be checked against them.
		GameCtrl.SaveAll();

		Host.Start(true);
		// Components are fetched again after the restart instead of reusing the earlier
		// references.
		item = GameCtrl.Player.GetComponent<MainItem>();
		guns = GameCtrl.Player.GetComponent<MainGuns>();
		Assert.Equal(1234, item.Money);
		Assert.Equal(2, item.AutoReLive);
		Assert.True(GameCtrl.LockLevel[0] && GameCtrl.LockLevel[1] && !GameCtrl.LockLevel[2]);
		Assert.Equal(2, GameCtrl.LevelJudge[0]);
		Assert.True(guns.HaveGuns[45]);
		// Only slot 0 was given a gun, so the other two slots read -1, and the gun equipped in
		// slot 0 exists after the restart.
		Assert.Equal(new[] { 45, -1, -1 }, guns.EquipGunsNum);
		Assert.True(guns.EquipedGuns[0]);
		Assert.True(GameCtrl.SignUp[0] && !GameCtrl.SignUp[1]);
	}

	[Fact]
	public void ReadAllOnEmptyPrefsReportsNothingStored()
	{
		EngineLoop.Reset();
		GameCtrl.LockLevel = new bool[15];
		// With nothing stored, ReadAll returns false and leaves the 15-entry LockLevel array at
		// its length.
		Assert.False(GameCtrl.ReadAll());
		Assert.Equal(15, GameCtrl.LockLevel.Length);
	}

	[Fact]
	public void PlayerPrefsXRoundTripsArraysAndDefaultsMissingKeys()
	{
		EngineLoop.Reset();
		Assert.True(PlayerPrefsX.SetBoolArray("b", new[] { true, false }));
		Assert.True(PlayerPrefsX.SetIntArray("i", new[] { 3, -1 }));
		Assert.True(PlayerPrefsX.SetFloatArray("f", new[] { 1.5f, 100f }));
		Assert.True(PlayerPrefsX.SetVector3("v", new Vector3(1, 2, 3)));
		Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("b"));
		Assert.Equal(new[] { 3, -1 }, PlayerPrefsX.GetIntArray("i"));
		Assert.Equal(new[] { 1.5f, 100f }, PlayerPrefsX.GetFloatArray("f"));
		Assert.Equal(new Vector3(1, 2, 3), PlayerPrefsX.GetVector3("v"));

		Assert.Empty(PlayerPrefsX.GetBoolArray("none"));
		Assert.Empty(PlayerPrefsX.GetIntArray("none"));
		Assert.Equal(Vector3.zero, PlayerPrefsX.GetVector3("none"));
		// For a missing key, the default value fills an array of the requested size. A stored key
		// keeps its stored length of 2 even when 3 is asked for.
		Assert.Equal(new[] { true, true, true }, PlayerPrefsX.GetBoolArray("none", true, 3));
		Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("b", true, 3));
		// Storing an empty array reports false and leaves the key's earlier value in place.
		Assert.False(PlayerPrefsX.SetIntArray("i", new int[0]));
		Assert.Equal(new[] { 3, -1 }, PlayerPrefsX.GetIntArray("i"));
	}
}
