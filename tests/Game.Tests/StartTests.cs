using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void SceneStartsAndTheSignAnswersItsMessages()
	{
		Frames(60);
		var sign = Find<GuiSign>("SignMain");
		Assert.Equal(1, TrigonometricManager.instance.funcs[0].arr[500], 3);
		Rect before = sign.git.pixelInset;
		Frames(30);
		Assert.NotEqual(before, sign.git.pixelInset);
		GameObject.Find("SignMain").SendMessage("SetTexture", 3);
		Assert.Equal("sign3", sign.git.texture.name);
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("[error]"));
	}
}
