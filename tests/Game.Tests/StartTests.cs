/*
 * After 300 frames on a fresh save, checks that no error was logged, the cart sits on the first
 * start marker and only the push button shows.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void GameStartsAtTheStartMarkerWithThePushButton()
	{
		Frames(300);
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("[error]"));
		Assert.Equal(GameObject.Find("Marker-Start-001").transform.position, Find<CartBehav>("CartContainer").transform.position);
		string screen = Run("screen");
		Assert.Contains("<pushButton>", screen);
		Assert.DoesNotContain("<shopButton>", screen);
	}
}
