/*
 * Checks the menu buttons. Each toggles its panel and hides the panels it covers. The help panel's
 * page takes its position from the scroll bar, the role panel lists the player's numbers, the
 * volume slider sets the listener volume, and the level label shows the player's level.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PanelsToggleRoleInfoListsThePlayerAndTheSliderSetsTheVolume()
	{
		Host.Start();
		GameObject help = Host.Make("Help", null, false), role = Host.Make("Role", null, false), system = Host.Make("System", null, false);
		GameObject clip = Host.Make("Clip"), other = Host.Make("Other");
		HelpOnOff helpButton = Host.Make("HelpButton").AddComponent<HelpOnOff>();
		helpButton.HelpUI = help;
		// Opening help hides every CloseUI object and closing it shows them again.
		helpButton.CloseUI = new[] { clip, other };
		RoleInfoOnOff roleButton = Host.Make("RoleButton").AddComponent<RoleInfoOnOff>();
		roleButton.RoleInfoUI = role;
		roleButton.ClipUI = clip;
		SystemOnOff systemButton = Host.Make("SystemButton").AddComponent<SystemOnOff>();
		systemButton.SystemUI = system;
		systemButton.ClipUI = clip;
		UILabel roleText = Host.Make("Text", role).AddComponent<UILabel>();
		roleText.gameObject.AddComponent<RoleInfoDetail>();
		GameObject scroll = Host.Make("Scroll", help);
		// A scroll value of 0.25 between MinPosition 0 and MaxPosition 200 places the page at 0 +
		// 0.25 × 200 = 50.
		scroll.AddComponent<UIScrollBar>().scrollValue = 0.25f;
		HelpScrollBar bar = scroll.AddComponent<HelpScrollBar>();
		bar.ScrollObject = Host.Make("Page", help).transform;
		bar.MinPosition = 0;
		bar.MaxPosition = 200;
		GameObject volume = Host.Make("Volume");
		volume.AddComponent<UISlider>().sliderValue = 0.3f;
		volume.AddComponent<Vol>();
		GameObject level = Host.Make("Level");
		level.AddComponent<UILabel>();
		level.AddComponent<Level>();
		GameCtrl.Player.GetComponent<MainItem>().Money = 77;
		GameCtrl.Player.GetComponent<MainGuns>().HaveGuns[3] = true;

		Host.Click(helpButton);
		Assert.True(help.activeSelf);
		Assert.False(clip.activeSelf || other.activeSelf);
		Assert.Equal(50, bar.ScrollObject.localPosition.y);
		Host.Click(helpButton);
		Assert.False(help.activeSelf);
		Assert.True(clip.activeSelf && other.activeSelf);
		Host.Click(roleButton);
		Assert.True(role.activeSelf && !clip.activeSelf);
		// The text starts with the shown level, 1 for level 0, then health as current/maximum,
		// speed, experience, money and further counts, one per line.
		Assert.Equal("1\n100/100\n6 m/s \n0/100\n77\n1\n0\n0\n0\n", roleText.text);
		Host.Click(roleButton);
		Assert.False(role.activeSelf);
		Host.Click(systemButton);
		Assert.True(system.activeSelf && !clip.activeSelf);
		// The slider's value of 0.3 becomes AudioListener.volume once the system panel's click has
		// run.
		Assert.Equal(0.3f, AudioListener.volume);
		Assert.Equal("1", level.GetComponent<UILabel>().text);
	}
}
