using System;
using UnityEngine;
using Xunit;

// The rules the jobs rest on: shop selection and buy window, affordability, run-end money, high score, pause.
public class RulesTests : SceneTest
{
	static readonly int[] groupFirst = { 1, 13, 25, 34, 40, 46, 55, 66, 83 }, groupLast = { 12, 24, 33, 39, 45, 54, 60, 70, 94 };

	static void Select(int n) { GameObject.Find("Save").SendMessage("AttemptSelect", n); }

	[Fact]
	public void AttemptSelectSelectsOwnedOpensBuyWindowForOthersAndWaitsWhileFrozen()
	{
		Frames(90);
		var save = Find<Save>("Save");
		var gui = Find<ShopBuyingGui>("ShopGui");
		int[] s = save.cartElementStates;

		// owned: selected, the group's previous one back to owned, other groups untouched
		for (int g = 0; g < groupFirst.Length; g++)
		{
			s[groupLast[g]] = 0;
			Select(groupLast[g]);
		}
		for (int g = 0; g < groupFirst.Length; g++)
			for (int n = groupFirst[g]; n <= groupLast[g]; n++)
				Assert.True(n == groupLast[g] ? s[n] == 1 : s[n] != 1, "element " + n);
		Assert.Equal(0, s[1]);
		Assert.Equal(1, Find<Shop>("ScriptContainer").cartElementMirror[12]);
		Assert.False(gui.buyIson);

		// not owned: the buy window opens with its price, nothing is spent or given
		save.money = 100;
		Select(3);
		Frames(2);
		Assert.True(gui.buyIson);
		Assert.Equal(4, s[3]);
		Assert.Equal(100, save.money);
		Assert.Contains("GUIText BuyPrice \"300\"", Run("screen"));
		// an achievement item is not sold for money: its window shows the progress bar, its buy button gives nothing
		save.money = 0;
		Select(6);
		Frames(60);
		Assert.Contains("0% Unlocked", Run("screen"));
		Run("click 200 600");
		Assert.Equal(4, s[6]);

		// frozen (a tutorial screen is up): nothing happens
		save.freeze = true;
		s[2] = 0;
		Select(2);
		Select(3);
		Assert.Equal(0, s[2]);
		Assert.Equal(6, gui.theElement);
	}

	[Fact]
	public void BuyableStatesFollowMoneyAndAchievements()
	{
		Frames(30);
		var save = Find<Save>("Save");
		int[] s = save.cartElementStates;
		save.money = 300;
		save.SetBlinkingStateForObjectsThatAreBuyable();
		// cart 3 and stunt A cost 300, cart 4 450, stunt B 400; cart 6 waits for its achievement, premium cart 7 is never affordable
		Assert.Equal(new[] { 3, 4, 4, 4 }, new[] { s[3], s[4], s[6], s[7] });
		Assert.Equal(new[] { 18, 19 }, new[] { s[71], s[72] });

		save.money = 299;
		save.achievements[0].score = save.achievements[0].maxScore; // unlocks cart 6 (achievement 1)
		save.SetBlinkingStateForObjectsThatAreBuyable();
		Assert.Equal(new[] { 4, 3 }, new[] { s[3], s[6] });
		Assert.Equal(19, s[71]);
	}

	[Fact]
	public void RunEndPaysByMoneyPolicyAndRaisesBeatenHighScores()
	{
		Frames(30);
		var save = Find<Save>("Save");
		var cart = Find<CartBehav>("CartContainer");
		var counter = Find<CounterBehav>("ScriptContainer");
		save.money = 1000;
		save.highScoreSlot.score = 50;
		save.highScoreSlot.length = 500;
		counter.metersRight = 100;
		counter.metersUp = 50;
		cart.hops = 0; // -1 until the first ground touch of a run

		// landed, no ad seen: 20 minimum + 1.7 x (100 x 0.33 + 50 x 0.2) = 93
		cart.SetDataInGoodByeScreen(true);
		Assert.Equal(1093, save.money);
		var h = save.highScoreSlot;
		Assert.Equal(new[] { 93, 500, 50, 0 }, new[] { h.score, h.length, h.height, h.finesse });
		Assert.NotEqual(default(DateTime), h.scoreTime);
		Assert.Equal(default(DateTime), h.lengthTime);

		// 5 ads seen: x1.5 = 139; crashed: divided by the penalty 5 = 27, high score kept
		StorageManager.instance.SetINTDictValue("AdsSeen", 5);
		cart.SetDataInGoodByeScreen(false);
		Assert.Equal(1120, save.money);
		Assert.Equal(93, save.highScoreSlot.score);
	}

	[Fact]
	public void PauseFlagFreezesTheCartAndRestoresItsVelocity()
	{
		Frames(120);
		Run("key Space down");
		Frames(60);
		var rb = Find<Rigidbody>("CartContainer");
		Vector3 velocity = rb.velocity;
		Assert.True(velocity.magnitude > 0.5f);

		Run("set GameManager GameManager paused true");
		Frames(1);
		Vector3 at = rb.position;
		Frames(30);
		Assert.True(rb.isKinematic);
		Assert.Equal(at, rb.position);

		Run("set GameManager GameManager paused false");
		Frames(1);
		Assert.False(rb.isKinematic);
		Assert.True((rb.velocity - velocity).magnitude < 0.2f);
		Frames(10);
		Assert.NotEqual(at, rb.position);
	}
}
