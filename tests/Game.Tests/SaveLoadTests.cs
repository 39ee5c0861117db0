/*
 * Checks that money and element states written before a quit are read back by a new start, and
 * that the menu's delete-save entry removes them.
 */
using UnityEngine;
using Xunit;

public class SaveLoadTests : SceneTest
{
	// quit, then a new start that reads the same PlayerPrefs file
	static Save Restart()
	{
		Run("quit");
		// Keeps the same file path rather than a new temporary one, so the next start reads what
		// the quit wrote.
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		Host.Start();
		Frames(300);
		return Find<Save>("Save");
	}

	[Fact]
	public void ProgressSurvivesARestartAndTheMenuDeletesIt()
	{
		Frames(60);
		var save = Find<Save>("Save");
		save.money = 1234;
		save.cartElementStates[83] = 0;
		save.cartElementStates[86] = 1;
		save.achievements[38].score = 1;
		Assert.Equal("bad arguments: click 5\n", Run("click 5"));

		save = Restart();
		Assert.Equal(1234, save.money);
		Assert.Equal(1, save.cartElementStates[86]);
		Assert.Equal(GameObject.Find("Marker-Start-004").transform.position.z, Find<CartBehav>("CartContainer").transform.position.z);
		Assert.Contains("<shopButton>", Run("screen"));

		// menu button, Settings, Controls, Delete save
		foreach (var y in new[] { 40, 612, 360, 288 }) { Run("click " + (y == 40 ? 1229 : 1024) + " " + y); Frames(60); }
		// With the saved key gone, the next start comes up with no money and element 83 back at
		// state 1.
		Assert.False(PlayerPrefs.HasKey("GlobalSave2"));
		save = Restart();
		Assert.Equal(0, save.money);
		Assert.Equal(1, save.cartElementStates[83]);
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("[error]"));
	}
}
