/*
 * Plays the scene through text commands and checks the printed screen, the log, the Save object,
 * storage and Time.timeScale. One test taps through the two first-run tutorials; the other lowers
 * achievement targets so a single landed run unlocks one, then follows the rate prompt, an ad and
 * the shop back to the results panel.
 */
using UnityEngine;
using Xunit;

public class AfterRunTests : SceneTest
{
	[Fact]
	public void FirstRunTutorialsShowOnceAndATapClosesThem()
	{
		Frames(150);
		Assert.Contains("TutorialText \"Tap to push the cart", Run("screen"));
		Run("touch 640 360");
		Frames(30);
		Assert.Contains("TutorialText \"Swipe forward", Run("screen"));
		Assert.Equal(0f, Time.timeScale);
		Run("touch 640 360");
		Frames(40);
		Assert.Contains("TutorialText \" \"", Run("screen"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find<Save>("Save").tut[0] && Find<Save>("Save").tut[1]);
	}

	[Fact]
	public void ALandedRunShowsAchievementsTheRatePromptAnAdAndShopHints()
	{
		Frames(60);
		var save = Find<Save>("Save");
		var cart = Find<CartBehav>("CartContainer");
		save.money = 5000;
		save.achievements[3].maxScore = 1;
		save.achievements[33].maxScore = 0.99f;
		Find<RateGameManager>("RateGameManager").totalTime = 10;
		Run("hold 1000 360 30");
		// Taps every 8 frames until jumpStage is 6; the cap of 100 ends the loop if it never gets
		// there, so the Assert below fails.
		for (int i = 0; i < 100 && cart.jumpStage < 6; i++) { Run("touch 640 360"); Frames(8); }
		Assert.Equal(6, cart.jumpStage);
		Frames(60);
		Assert.Contains("AchievementDifference \"+ 1  run\"", Run("screen"));
		Assert.Contains(Debug.Logs, l => l.Contains("achievement_3 unlocked"));
		Frames(900);
		Run("hold 1160 620 3");
		Frames(60);
		Assert.Contains("uGUI button Rate", Run("screen"));
		Run("button Rate");
		Frames(200);
		Assert.Contains(Debug.Logs, l => l.Contains("OpenURL: market://"));
		Assert.Equal(1, StorageManager.instance.GetINTDictValue("GameRated"));
		Assert.Equal(1, StorageManager.instance.GetINTDictValue("AdsSeen"));
		Assert.Equal(1.1f, Find<AdWatcherMultiplier>("AdDisplayManager").GetAdWatchBasedCashMultiplier(), 3);
		Assert.Contains("Pick an element and buy it", Run("screen"));
		Run("touch 640 360");
		Frames(60);
		// Two readings 30 frames apart are joined, so each text passes if it shows in either one.
		string shop = Run("screen");
		Frames(30);
		shop += Run("screen");
		Assert.Contains("gameState=2", shop);
		Assert.Contains("New wings to buy", shop);
		Run("button ShopBack");
		Frames(120);
		string panel = Run("screen");
		Assert.Contains("Best score", panel);
		Assert.Contains("1 minutes", panel);
	}
}
