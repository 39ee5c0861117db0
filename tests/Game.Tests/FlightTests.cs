using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// Stunts and steering in flight, played through the scene's buttons and keys.
public class FlightTests : SceneTest
{
	/// <summary>
	/// Looked up on each use, so they follow the new scene after Host.Start restarts it.
	/// </summary>
	static StuntManager Stunts { get { return Find<StuntManager>("StuntManager"); } }
	static Vector3 Spin { get { return Find<Rigidbody>("CartContainer").angularVelocity; } }

	// push, then tap (tutorials, jump in, jump out) until the cart takes off
	static void TakeOff()
	{
		Frames(60);
		Run("hold 998 360 5");
		// At most 60 taps, 15 frames apart; a cart that never takes off fails the assert instead
		// of hanging.
		for (int i = 0; i < 60 && Cart.jumpStage < 5; i++) { Frames(15); Run("touch 640 360"); }
		Assert.Equal(5, Cart.jumpStage);
	}

	// a tutorial that pauses the game in flight is closed with a tap
	static void Fly(int frames)
	{
		for (int i = 0; i < frames; i++) { Frames(1); if (Time.timeScale == 0) Run("touch 640 360"); }
	}

	// a player who bought stunt A (level 1) flies; the stunt buttons slide in at the lower right
	static (long money, float points, float mult) StuntRun(bool stunts)
	{
		var save = Find<Save>("Save");
		save.cartElementStates[71] = 17;
		TakeOff();
		// Holding stops as the stunt state moves on or the cart leaves flight, so an early landing
		// cannot hang the test.
		if (stunts)
		{
			while (Stunts.stuntState == 0 && Cart.jumpStage == 5) Run("hold 1160 620 2");
			Assert.True(Find<Animation>("girl03").IsPlaying("stuntAstart"));
			while (Stunts.stuntState == 1 && Cart.jumpStage == 5) Run("hold 1160 620 2");
		}
		// Invariant culture so the decimal point parses the same under any machine locale.
		float mult = float.Parse(Find<TextMesh>("Multipier3DText").text.Substring(6), CultureInfo.InvariantCulture);
		while (Cart.jumpStage == 5) Frames(5);
		return (save.money, Stunts.points, mult);
	}

	[Fact]
	public void StuntsEarnMorePointsAndMoneyThanTheSameRunWithout()
	{
		var plain = StuntRun(false);
		// A new, unique prefs file before restarting, so the second run loads nothing the first
		// one saved.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "cartgame-test-" + Guid.NewGuid() + ".json");
		Host.Start();
		var stunt = StuntRun(true);
		Assert.True(stunt.mult > plain.mult);
		Assert.True(stunt.points > plain.points);
		Assert.True(stunt.money > plain.money);
		Assert.True(Stunts.pointsGotOnce > 0);
		Assert.Equal(1, Stunts.versatile);

		// every stunt done in one flight adds to the Combos achievement once, not every frame
		float combos = Cart.localSave.achievements[5].score;
		for (int i = 1; i <= 12; i++) Stunts.pointsForStuntsSum[i] += 1;
		Frames(10);
		Assert.Equal(combos + 12, Cart.localSave.achievements[5].score);
	}

	// stunts E and H bought: E, then H, then back to E; leaving H starts no new stunt
	[Fact]
	public void LeavingStuntHBackToECountsNoNewStunt()
	{
		Find<Save>("Save").cartElementStates[75] = Find<Save>("Save").cartElementStates[78] = 17;
		TakeOff();
		while (Stunts.stuntState != 9 && Cart.jumpStage == 5) Run("hold 947 620 2");
		// Taken once state 9 is reached; leaving it for state 5 must not raise this score.
		float started = Cart.localSave.achievements[1].score;
		while (Stunts.stuntState == 9 && Cart.jumpStage == 5) Run("hold 1160 620 2");
		Assert.Equal(5, Stunts.stuntState);
		Assert.Equal(started, Cart.localSave.achievements[1].score);
	}

	[Fact]
	public void RotationButtonsTurnTheCartBothWaysAndAFlipIsCounted()
	{
		Find<Save>("Save").achievements[38].score = 1;
		TakeOff();
		Run("button RotateRight");
		Fly(15);
		Assert.True(Spin.x < 0);
		Run("button RotateRightUp");
		Run("button RotateLeft");
		while (Cart.flipsAmount == 0 && Cart.jumpStage == 5) Fly(1);
		Assert.True(Spin.x > 0);
		Assert.Equal(1, Cart.flipsAmount);
	}

	[Fact]
	public void VerticalAxisTurnsTheCartOnPC()
	{
		Run("set MetaConfig MetaConfig PC true");
		TakeOff();
		Run("key UpArrow down");
		Fly(10);
		Assert.True(Spin.x > 0);
		Run("key UpArrow up");
		Run("key DownArrow down");
		Fly(30);
		Assert.True(Spin.x < 0);
	}
}
