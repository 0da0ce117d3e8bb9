/*
 * Runs one ordered walk through the title flow on a simulated engine loop: the logos show on a
 * timer, the start button loads the first level, touch input moves the player, and exit asks to
 * quit. EngineLoop, Host, GameCtrl and Application are static and carry state from step to step,
 * so the order of the steps matters.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void LogosFadeAndHandOnTitleLoadsLevelSelectJoystickHidesThereAndQuitIsAsked()
	{
		// Reset before building anything so the timed runs below start from a known loop state.
		EngineLoop.Reset();
		GameObject title = Host.Make("Title", null, false);
		GameObject second = Host.Make("Logo1", null, false);
		LOGO1 logo1 = second.AddComponent<LOGO1>();
		second.AddComponent<UISprite>().color = new Color(1, 1, 1, 0);
		logo1.cam = Host.Make("LogoCamera").AddComponent<Camera>();
		logo1.cam.backgroundColor = Color.white;
		logo1.lg = title;
		GameObject first = Host.Make("Logo");
		first.AddComponent<UISprite>().color = new Color(1, 1, 1, 0);
		first.AddComponent<LOGO>().obj = second;

		// Total elapsed time is 2.5 s, then 3.5 s, then 7.5 s. The second logo is still off, then
		// on, then destroyed (a destroyed Unity object tests false) once the title is shown.
		EngineLoop.Run(2.5f);
		Assert.False(second.activeSelf);
		EngineLoop.Run(1);
		Assert.True(second.activeSelf);
		EngineLoop.Run(4);
		Assert.True(title.activeSelf);
		Assert.False(second);
		// The logo camera's background has been dimmed from white to a red value below 0.1.
		Assert.True(logo1.cam.backgroundColor.r < 0.1f);
		Assert.Equal("", Application.loadedLevelName);

		Host.Start();
		GameObject easyTouch = Host.Make("EasyTouch");
		GameObject joystick = Host.Make("Joystick", easyTouch);
		easyTouch.AddComponent<EasyTouchScript>().Obj = joystick;
		EasyTouchData data = easyTouch.AddComponent<EasyTouchData>();
		GameObject start = Host.Make("StartButton");
		start.AddComponent<Start>();
		// One step is enough to hide the joystick while no game level is loaded.
		EngineLoop.Step();
		Assert.False(joystick.activeSelf);
		Host.Click(start.transform);
		Assert.Equal("Lv0_1", Application.loadedLevelName);
		Assert.False(start);
		Assert.False(joystick.activeSelf);

		Host.Load("Lv2_2a");
		Assert.True(joystick.activeSelf);
		easyTouch.transform.position = new Vector3(1, 0, 2);
		EngineLoop.Step();
		// posNew reports the touch object's position on the step after it moves, and reads zero on
		// the next step if it has not moved.
		Assert.Equal(new Vector3(1, 0, 2), data.posNew);
		EngineLoop.Step();
		Assert.Equal(Vector3.zero, data.posNew);
		Transform player = GameCtrl.Player.transform, camera = GameCtrl.MainCamera.transform;
		Vector3 from = player.position, offset = camera.position - from, way = new Vector3(2, 0, -3).normalized;
		easyTouch.transform.position += new Vector3(2, 0, -3);
		EngineLoop.Step();
		EngineLoop.Step();
		// The touch moved by (2,0,-3), and way is that vector divided by √13, about
		// (0.555,0,-0.832). After two steps the player has moved 5/30 ≈ 0.167 along way, faces
		// way, and the camera keeps its offset.
		Assert.Equal(from + way * 5 / 30f, player.position);
		Assert.Equal(way, player.forward);
		Assert.Equal(player.position + offset, camera.position);

		Host.Click(Host.Make("Exit").AddComponent<ExitGame>());
		Assert.True(Application.quitRequested);
	}
}
