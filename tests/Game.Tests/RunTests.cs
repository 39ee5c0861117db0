using System.IO;
using UnityEngine;
using Xunit;

// Whole runs typed as a new user would: push, swipe, jump in, ride, jump out, fly, land or crash, goodbye.
public class RunTests : SceneTest
{
	static Save Progress { get { return Find<Save>("Save"); } }

	static void Type(params string[] lines) { foreach (var l in lines) Run(l); }
	/// <summary>
	/// This gives up after 900 frames, so a condition that is never met fails the test instead of
	/// hanging it.
	/// </summary>
	static void Until(System.Func<bool> done) { for (int i = 0; i < 900 && !done(); i++) Frames(1); Assert.True(done()); }

	// The first run's tutorials pause until a tap; closing "Tap now to jump out!" jumps out at the bar's peak.
	static void FirstRunToTakeOff()
	{
		Type("frames 150", "touch 640 360", "frames 30", "touch 640 360", "swipe 300 360 1000 360 30",
			"frames 150", "touch 640 360", "frames 200", "touch 640 360");
	}

	// Lands the first run, continues from the goodbye screen, closes the shop hint, leaves the shop and plays
	// a second run tapping in and out after the given frames; returns the money it earned.
	static long SecondRun(int tapIn, int tapOut)
	{
		FirstRunToTakeOff();
		Type("frames 500", "hold 1160 620 5", "frames 250", "touch 640 360", "frames 60", "button ShopBack", "frames 100");
		Assert.Equal(0, Cart.jumpStage);
		// Taken after the first run, so the result counts only the second run's money.
		long before = Progress.money;
		Type("hold 998 360 5", "frames 20", "swipe 300 360 1000 360 30", "frames " + tapIn, "touch 640 360",
			"frames " + tapOut, "touch 640 360", "frames 60", "touch 640 360", "frames 500");
		// Stage 6 means the second run landed; a crash ends at 7.
		Assert.Equal(6, Cart.jumpStage);
		return Progress.money - before;
	}

	[Fact]
	public void GoodTimingLandsAndEarnsMoreThanLateTaps()
	{
		var rewards = Find<DistanceRewards>("DistanceRewards");
		// Keeping the first three goals (25, 50 and 75 m).
		rewards.lengthReward = rewards.lengthReward[..3]; // both runs pass the last goal, 75 m
		long good = SecondRun(95, 150);
		Assert.Contains("EasyFontTextMesh Goodbye earned \"" + good + " $\"", Run("screen"));
		Assert.Equal(good, Progress.highScoreSlot.score);
		Assert.True(PlayerPrefs.HasKey("GlobalSave2"));
		Assert.Equal(90, Cart.coins); // both runs: 25, 50 and 75 m doubled in the first (no best yet), at their rate in the second (not past the best)
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("[error]"));

		// A new file makes the second game a fresh one, so both runs start from the same progress.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "cartgame-test-" + System.Guid.NewGuid() + ".json");
		Host.Start();
		long late = SecondRun(130, 160);
		// The message shows both amounts when the comparison fails.
		Assert.True(good > late, good + " earned with good timing, " + late + " with late taps");
	}

	[Fact]
	public void RunLandingOnItsRoofCrashesAndEarnsThePenalisedAmount()
	{
		Frames(5);
		Progress.achievements[38].score = 1; // a run has landed before: the rotation buttons show in flight (with a hint that a tap closes)
		FirstRunToTakeOff();
		Type("frames 20", "button RotateLeft", "frames 40", "touch 640 360", "button RotateLeftUp", "frames 400");
		Assert.Equal(7, Cart.jumpStage);
		Assert.True(Progress.money > 0);
		// This is integer division, e.g. exp 1000 with penalty 3 gives 333.
		Assert.Equal(Progress.exp / (long)Cart.moneyPolicy.penalty, Progress.money);
		Assert.Contains("EasyFontTextMesh Goodbye earned \"" + Progress.money + " $\"", Run("screen"));
		Type("hold 1160 620 5", "frames 250");
		Assert.Equal(0, Cart.jumpStage);
		Assert.Contains("RepeatButton [870,288 256x144] <pushButton>", Run("screen"));
	}

	[Fact]
	public void RocketBurnsAtTakeOffAndAFuelTankFeedsNitro()
	{
		Frames(5);
		Progress.SuccessfullySelect(13);
		Progress.SuccessfullySelect(40);
		// The nitro draws this score down, as checked after it fires.
		Progress.achievements[27].score = 4;
		FirstRunToTakeOff();
		// Stage 5 is reached at take-off, where the rocket is expected to burn.
		Until(() => Cart.jumpStage == 5);
		Frames(5);
		Assert.True(Cart.rocketTimer > 0);
		Assert.True(Find<HubScript>("Hub").fire[13].activeSelf);
		// The nitro is tried only after the rocket has burnt out.
		Until(() => Cart.rocketTimer == 0);
		Assert.Equal("", Run("button NitroOn"));
		Frames(30);
		Assert.True(Cart.nitro > 0);
		Assert.True(Progress.achievements[27].score < 4);
		Until(() => Cart.jumpStage == 6); // held through the landing, then continue: the cart stands still in the shop
		Type("frames 300", "hold 1160 620 5", "frames 250", "touch 640 360", "frames 100");
		Assert.Equal(0, Cart.jumpStage);
		Assert.True(Find<Rigidbody>("CartContainer").velocity.magnitude < 0.1f);
	}

	[Fact]
	public void MusicAndSoundsFollowTheRun()
	{
		var music = Find<MusicEngine>("MusicEngine");
		var sounds = Find<SoundManager>("SoundManager");
		FirstRunToTakeOff();
		Until(() => Cart.jumpStage == 5);
		Frames(10);
		Assert.Contains(Debug.Logs, l => l.Contains("AudioSource.Play: ramp loop"));
		Assert.False(sounds.rampSource.isPlaying);
		Assert.True(music.action && !music.air);
		Assert.Equal("action music 6", music.actionSource.clip.name);
		Until(() => music.air);
		Assert.False(music.action);
		Assert.True(Cart.eagleHasLanded);
		Assert.Contains(Debug.Logs, l => l.Contains("AudioSource.Play: bounce"));
		Cart.config.sfxVolume = -0.5f; // effects at half, master at full
		sounds.UpdateConfigVolumes();
		Assert.Equal(0.5f, sounds.realSfxVolume * sounds.realMasterVolume);
	}

	[Fact]
	public void TerrainChunksAreShownAndHiddenAsTheCartMoves()
	{
		Frames(5);
		// The trailing newline keeps a chunk name from matching a longer one that starts with it.
		bool Shown(string chunk) { return Run("screen").Contains("terrain chunk " + chunk + "\n"); }
		Assert.True(Shown("NearChunk0b") && !Shown("NearChunk1b") && !Shown("NearChunk2a"));
		FirstRunToTakeOff();
		// The cart travels toward negative z.
		Until(() => Cart.transform.position.z < -85);
		Assert.True(!Shown("NearChunk0b") && Shown("NearChunk1b") && Shown("NearChunk2a"));
	}
}
