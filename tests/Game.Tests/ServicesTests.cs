using System;
using System.IO;
using UnityEngine;
using Xunit;

// Ads, cloud save, the rate prompt and network time, through the scene's objects and uGUI buttons.
public class ServicesTests : SceneTest
{
	static int Stored(string key) { return StorageManager.instance.GetINTDictValue(key); }

	[Fact]
	public void AnAdAfterItsDelayRaisesTheMultiplierAndTheDelay()
	{
		Frames(60);
		var ads = AdDisplayManager.instance;
		ads.FireAdMaybe();
		Assert.Equal(0, Stored("AdsSeen"));
		Assert.DoesNotContain("Text AdMultiplier", Run("screen"));
		ads.secondsDelayBetweenAds = 1;
		Frames(60);
		ads.FireAdMaybe();
		ads.FireAdMaybe();
		Frames(30);
		Assert.Equal(1, Stored("AdsSeen"));
		Assert.Equal(60, ads.secondsDelayBetweenAds);
		Assert.Equal(1.1f, ads.GetComponent<AdWatcherMultiplier>().GetAdWatchBasedCashMultiplier());
		Assert.Contains("Text AdMultiplier \"1.1 X\"", Run("screen"));
	}

	[Fact]
	public void CloudSaveKeepsTheLongerPlayedCopyMergesAndUploads()
	{
		string dir = Path.Combine(Path.GetTempPath(), "cartgame-test-saves-" + Guid.NewGuid()), sav = Path.Combine(dir, "SaveSlot0.sav");
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_SAVEDGAMES_DIR", dir);
		string copy = "{{\"saveStringIntDictionary\":[{{\"key\":\"AdsSeen\",\"value\":{0}}},{{\"key\":\"ElapsedTime\",\"value\":{1}}}]}}";
		File.WriteAllText(sav, string.Format(copy, 7, 100));
		File.WriteAllText(Path.Combine(dir, "SaveSlot0.unmerged.sav"), string.Format(copy, 5, 900));
		Frames(30);
		Run("button CloudSave");
		Assert.Contains("Image CloudIcon rgba(1,1,1,", Run("screen"));
		Frames(70);
		Assert.Equal(new[] { 1, 5 }, new[] { Stored("CloudSaveEnabled"), Stored("AdsSeen") });
		Assert.InRange(Stored("ElapsedTime"), 900, 902);
		Assert.Contains("Text CloudSaveButton \"Cloud Save Enabled\"", Run("screen"));
		Assert.Contains("Image CloudIcon rgba(0,1,0,", Run("screen"));
		Run("button CloudSaveNow");
		Frames(70);
		Assert.Contains("{\"key\":\"CloudSaveEnabled\",\"value\":1}", File.ReadAllText(sav));
		Environment.SetEnvironmentVariable("GAME_SAVEDGAMES_DIR", Path.Combine(sav, "unwritable"));
		Run("button CloudSaveNow");
		Frames(70);
		Assert.Contains("Image CloudIcon rgba(1,0,0,", Run("screen"));
		Environment.SetEnvironmentVariable("GAME_SAVEDGAMES_DIR", null);
	}

	[Fact]
	public void RatePromptLaterClosesRateOpensTheStoreOnce()
	{
		var rate = RateGameManager.instance;
		rate.totalTime = 0.5f;
		bool rating;
		for (int i = 0; i < 3; i++)
		{
			rate.Initialize();
			Frames(40);
			rate.ProbeForRate(out rating);
			Frames(30);
			Assert.Equal(i < 2, rating);
			Assert.Equal(i < 2, Run("screen").Contains("uGUI button Later"));
			Run(i == 0 ? "button Later" : "button Rate");
			Frames(30);
			Assert.DoesNotContain("uGUI button Rate", Run("screen"));
		}
		Assert.Single(Debug.Logs, l => l.Contains("OpenURL: market://details?id="));
		Assert.Equal(1, Stored("GameRated"));
	}

	[Fact]
	public void NetworkTimeIsMinValueWhenNoServerAnswers()
	{
		// Requests go through a proxy on a closed port of this machine, so no time server can answer.
		System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:9");
		var clock = System.Diagnostics.Stopwatch.StartNew();
		Assert.Equal(DateTime.MinValue, GlobalTime.GetNistTime());
		Assert.Equal(6, GlobalTime.amountOfTries);
		Assert.InRange(clock.Elapsed.TotalSeconds, 0, 10);
	}
}
