/*
 * Checks transfer gates and two view helpers in level Lv2_3a. The lambda passed to Host.Load
 * builds the gates, a sign and a rotation copier while the level loads. Gate A sends the player to
 * B's target at x 40. B has two targets, at x 20 and x 40, so entering B can land at either one.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// Places a gate at (x,0,0) with a trigger BoxCollider and returns its TransferGate.
	/// </summary>
	static TransferGate Gate(string name, float x)
	{
		GameObject gate = Host.Make(name);
		gate.transform.position = new Vector3(x, 0, 0);
		gate.AddComponent<BoxCollider>().isTrigger = true;
		return gate.AddComponent<TransferGate>();
	}

	[Fact]
	public void AGateSendsThePlayerToAnotherGateThatStaysDisarmedUntilLeftAndViewsFollow()
	{
		Host.Start();
		TransferGate a = null, b = null;
		Transform looker = null, copier = null, source = null;
		Host.Load("Lv2_3a", () =>
		{
			a = Gate("GateA", 20);
			b = Gate("GateB", 40);
			Transform bTarget = Host.Make("Target", b.gameObject).transform;
			bTarget.position = new Vector3(40, 0, 0);
			a.GateTransform = new[] { bTarget };
			b.GateTransform = new[] { Host.Make("Target", a.gameObject).transform, bTarget };
			b.GateTransform[0].position = new Vector3(20, 0, 0);
			looker = Host.Make("Sign").transform;
			looker.gameObject.AddComponent<AutoLookAtCamera>();
			source = Host.Make("Source").transform;
			CopyRotation copy = Host.Make("Copy").AddComponent<CopyRotation>();
			copy.sourceRotation = source;
			copy.addLocalRotation = new Vector3(0, 90, 0);
			copier = copy.transform;
		});
		// Standing on A moves the player to B at x 40, and B is left disarmed.
		GameCtrl.Player.transform.position = new Vector3(20, 0, 0);
		EngineLoop.Step();
		Assert.Equal(40, GameCtrl.Player.transform.position.x);
		Assert.False(b.ActiveGate);
		// Another step still leaves the player at x 40, because B does not fire while the player
		// stays on it.
		EngineLoop.Step();
		Assert.Equal(40, GameCtrl.Player.transform.position.x);
		GameCtrl.Player.transform.position = new Vector3(0, 0, 0);
		// Moving away to the origin arms B again.
		EngineLoop.Step();
		Assert.True(b.ActiveGate);
		bool toA = false, toB = false;
		// Re-enters B up to 40 times until the player has landed at both x 20 and x 40.
		for (int i = 0; i < 40 && !(toA && toB); i++)
		{
			GameCtrl.Player.transform.position = new Vector3(40, 0, 0);
			EngineLoop.Step();
			toA |= GameCtrl.Player.transform.position.x == 20;
			toB |= GameCtrl.Player.transform.position.x == 40;
			GameCtrl.Player.transform.position = Vector3.zero;
			EngineLoop.Step();
		}
		Assert.True(toA && toB);

		// With the camera at z 10, the sign at the origin faces +z. The copier's yaw is 30 + 90 =
		// 120.
		GameCtrl.MainCamera.transform.position = new Vector3(0, 0, 10);
		source.rotation = Quaternion.Euler(0, 30, 0);
		EngineLoop.Step();
		Assert.Equal(Vector3.forward, looker.forward);
		Assert.Equal(120, copier.eulerAngles.y, 3);
	}
}
