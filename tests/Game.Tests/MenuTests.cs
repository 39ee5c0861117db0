/*
 * Walks the pause menu by clicking rows and an event panel opened through the set command,
 * checking cart and config fields after each step. Pick clicks a row, waits 20 frames and returns
 * the screen dump; Restart starts the host again on the same PlayerPrefs file.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	// Menu rows are 72 px high from x 832: the main page's row i is centred at y 108 + 72 i, a five-row page's at 216 + 72 i.
	static string Pick(int y) { Run("click 1024 " + y); Frames(20); return Run("screen"); }
	static void Restart() { PlayerPrefs.FilePath = PlayerPrefs.FilePath; Host.Start(); Frames(60); }

	[Fact]
	public void SettingsAreChangedAndKeptByQuit()
	{
		Frames(60);
		Run("press Escape");
		// 612 is row 7 of the main page (108 + 72 × 7); the later picks use the five-row spacing,
		// so 288 is its row 1 and 504 its row 4.
		Assert.Contains("] SETTINGS", Pick(612));
		Pick(288);
		Pick(288);
		Assert.False(Cart.config.shadows || Cart.characterShadow.enabled);
		Pick(504);
		Pick(360);
		Pick(360);
		Assert.Contains("Touch Stick ON", Pick(360));
		Run("hold 800 450 3");
		Assert.Equal(0.34f, Cart.config.touchJoystickSize, 2);
		Pick(432); Pick(504); Pick(504);
		Pick(324);
		Pick(396);
		Assert.Contains(Debug.Logs, l => l.Contains("Play Games leaderboards"));
		Assert.Contains(Debug.Logs, l => l.Contains("Play Games achievements"));
		Pick(540);
		Pick(360);
		Assert.True(EngineLoop.quitRequested);
		Restart();
		Assert.True(!Cart.config.shadows && Cart.config.touchJoystick);
	}

	[Fact]
	public void EventPanelSetOpenInTheInspectorClosesByAClickOnItsButton()
	{
		Frames(60);
		Run("set EventMenuManager EventMenuManager gui3DPanelHolder.enable true");
		Frames(60);
		Assert.Equal(8, Cart.jumpStage);
		Assert.Contains("EasyFontTextMesh EventText3 \"Speed event\"", Run("screen"));
		// An empty reply means the set command accepted the field and value.
		Assert.Equal("", Run("set EventActivate ButtonScript thisButtonEnum Skip"));
		Assert.Equal(ButtonEnum.Skip, Find<ButtonScript>("EventActivate").thisButtonEnum);
		Run("set CartContainer CartBehav WheelStartParams.z 0.5");
		Assert.Equal(0.5f, Cart.WheelStartParams.z);
		Run("click 515 360");
		Frames(30);
		Assert.Equal(0, Cart.jumpStage);
	}
}
