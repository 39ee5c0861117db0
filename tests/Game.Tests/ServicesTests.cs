/*
 * Calls the scene's service singletons and presses their uGUI buttons, then checks stored integers
 * through Stored and the screen dump.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Ads, cloud save, the rate prompt and network time, through the scene's objects and uGUI buttons.
public class ServicesTests : SceneTest
{
	static int Stored(string key) { return StorageManager.instance.GetINTDictValue(key); }

	[Fact]
	public void NoAdShowsBeforeItsDelay()
	{
		Frames(60);
		// Fired 60 frames after the start, earlier than the ad's delay, so no ad is counted and no
		// multiplier text appears.
		AdDisplayManager.instance.FireAdMaybe();
		Frames(30);
		Assert.Equal(0, Stored("AdsSeen"));
		Assert.DoesNotContain("Text AdMultiplier", Run("screen"));
	}

	[Fact]
	public void CloudSaveKeepsTheLongerPlayedCopyMergesAndUploads()
	{
		string dir = Path.Combine(Path.GetTempPath(), "cartgame-test-saves-" + Guid.NewGuid()), sav = Path.Combine(dir, "SaveSlot0.sav");
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_SAVEDGAMES_DIR", dir);
		// Doubled braces are literal JSON braces for string.Format: {0} fills AdsSeen and {1}
		// ElapsedTime. The unmerged copy has played 900 against 100, so its AdsSeen of 5 is the
		// one kept.
		string copy = "{{\"saveStringIntDictionary\":[{{\"key\":\"AdsSeen\",\"value\":{0}}},{{\"key\":\"ElapsedTime\",\"value\":{1}}}]}}";
		File.WriteAllText(sav, string.Format(copy, 7, 100));
		File.WriteAllText(Path.Combine(dir, "SaveSlot0.unmerged.sav"), string.Format(copy, 5, 900));
		Frames(30);
		Run("button CloudSave");
		// The icon is white while the sync runs, green after a success and red after a failed
		// upload.
		Assert.Contains("Image CloudIcon rgba(1,1,1,", Run("screen"));
		Frames(70);
		Assert.Equal(new[] { 1, 5 }, new[] { Stored("CloudSaveEnabled"), Stored("AdsSeen") });
		// The upper bound allows for time counted during the 70 frames.
		Assert.InRange(Stored("ElapsedTime"), 900, 902);
		Assert.Contains("Text CloudSaveButton \"Cloud Save Enabled\"", Run("screen"));
		Assert.Contains("Image CloudIcon rgba(0,1,0,", Run("screen"));
		Run("button CloudSaveNow");
		Frames(70);
		Assert.Contains("{\"key\":\"CloudSaveEnabled\",\"value\":1}", File.ReadAllText(sav));
		// No directory can be created under a regular file, so this upload fails.
		Environment.SetEnvironmentVariable("GAME_SAVEDGAMES_DIR", Path.Combine(sav, "unwritable"));
		Run("button CloudSaveNow");
		Frames(70);
		Assert.Contains("Image CloudIcon rgba(1,0,0,", Run("screen"));
		Environment.SetEnvironmentVariable("GAME_SAVEDGAMES_DIR", null);
	}

	[Fact]
	public void RatePromptLaterClosesItWithoutRating()
	{
		var rate = RateGameManager.instance;
		// A half-second total time makes the prompt due within the 40 frames that follow.
		rate.totalTime = 0.5f;
		rate.Initialize();
		Frames(40);
		bool rating;
		rate.ProbeForRate(out rating);
		Frames(30);
		Assert.True(rating);
		Assert.Equal("", Run("button Later"));
		Frames(30);
		Assert.DoesNotContain("uGUI button Rate", Run("screen"));
		Assert.Equal(0, Stored("GameRated"));
	}

	[Fact]
	public void NetworkTimeIsMinValueWhenNoServerAnswers()
	{
		// Requests go through a proxy on a closed port of this machine, so no time server can answer.
		var proxy = System.Net.WebRequest.DefaultWebProxy;
		System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:9");
		var clock = System.Diagnostics.Stopwatch.StartNew();
		try
		{
			Assert.Equal(DateTime.MinValue, GlobalTime.GetNistTime());
			Assert.Equal(6, GlobalTime.amountOfTries);
			// All six tries fail quickly against the closed port, within ten seconds.
			Assert.InRange(clock.Elapsed.TotalSeconds, 0, 10);
		}
		finally { System.Net.WebRequest.DefaultWebProxy = proxy; }
	}
}
