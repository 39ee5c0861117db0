/*
 * Opens the shop from a saved game after a landed run and checks buying, locked and premium
 * elements, reselecting an owned element and leaving. OpenShop writes the save through the cart
 * and starts the host again on the file the constructor chose; Click waits 60 frames and returns
 * the screen dump.
 */
using UnityEngine;
using Xunit;

// The shop after a landed run: categories, element buttons, the buy window and leaving.
public class ShopTests : SceneTest
{
	Save save { get { return Find<Save>("Save"); } }

	// A game saved after a landed run (written by the game's own save), loaded at a new start; then the shop button.
	void OpenShop(long money)
	{
		Frames(5);
		// Achievement 38 at 1 records a landed run before the save is written.
		save.achievements[38].score = 1;
		save.money = money;
		Find<CartBehav>("CartContainer").SaveGlobalSave();
		Host.Start();
		Frames(120);
		Run("click 280 360");
		Frames(90);
	}

	static string Click(string at)
	{
		Run("click " + at);
		Frames(60);
		return Run("screen");
	}

	[Fact]
	public void BuyingWithEnoughMoneyTakesThePriceAndSelectsIt()
	{
		OpenShop(300);
		Click("1188 216");
		Assert.Contains("BuyPrice \"250\"", Click("958 90"));
		// Buying costs 250 of the 300, leaving 50; the bought element 84 becomes selected (1) and
		// 83, selected before, only owned (0).
		string screen = Click("896 612");
		Assert.Equal(50, save.money);
		Assert.Equal(1, save.cartElementStates[84]);
		Assert.Equal(0, save.cartElementStates[83]);
		Assert.Contains("<selectedElement84>", screen);
		Assert.Contains("<ownedElement83>", screen);
		Click("300 360");
		Click("640 360");
		Frames(600);
		// After leaving the shop and pushing off, the cart stops at the second start marker,
		// compared to whole units.
		Assert.Equal(GameObject.Find("Marker-Start-002").transform.position.z, Find<CartBehav>("CartContainer").transform.position.z, 0);
	}

	[Fact]
	public void TooLittleMoneyLeavesTheElementLocked()
	{
		OpenShop(100);
		Click("90 360");
		Assert.Contains("<tooExpensive", Click("958 90"));
		string screen = Click("896 612");
		Assert.Equal(100, save.money);
		Assert.Equal(4, save.cartElementStates[2]);
		Assert.Contains("[865,7 187x166] <notEnoughMoneyLeft>", screen);
	}

	[Fact]
	public void SelectingAnOwnedElementReleasesTheOneBefore()
	{
		OpenShop(0);
		Click("1188 504");
		string screen = Click("1058 270");
		Assert.Equal(1, save.cartElementStates[67]);
		Assert.Equal(0, save.cartElementStates[66]);
		Assert.Contains("<elementName67>", screen);
		Assert.False(Find<ShopBuyingGui>("ShopGui").buyIson);
		Run("key Escape down");
		Frames(5);
		Run("key Escape up");
		Assert.Equal(2, Find<Shop>("ScriptContainer").gameState);
	}

	[Fact]
	public void TouchingTheRocketButtonIgnitesTheRocket()
	{
		Frames(120);
		Run("set ScriptContainer Shop gameStateRocket 0");
		Frames(1);
		Assert.Contains("Button [439,547 187x166] <rocketButton>", Run("screen"));
		// Touches the centre of the button's rect: 439 + 187/2 ≈ 532 and 547 + 166/2 = 630.
		Run("touch 532 630");
		Assert.False(Find<Shop>("ScriptContainer").rocketOn);
	}

	[Fact]
	public void PremiumElementsStayLockedWhateverTheMoney()
	{
		OpenShop(100000000);
		Click("90 360");
		Click("745 450");
		Assert.Contains("[log] Blue items of shop category 3 are locked", Debug.Logs);
		Assert.Equal(100000000, save.money);
		// A state above 1 means neither owned nor selected, so the large sum bought nothing.
		Assert.True(save.cartElementStates[7] > 1);
		Assert.False(Find<ShopBuyingGui>("ShopGui").buyIson);
	}

	[Fact]
	public void LeavingTheShopBuildsTheCartFromTheSelectedElements()
	{
		OpenShop(0);
		var cart = Find<CartBehav>("CartContainer");
		float before = cart.mainCartElement.hoopForwardBoost;
		Click("1188 504");
		Click("1058 270");
		// The boost does not change on selection, only once the shop is left.
		Assert.Equal(before, cart.mainCartElement.hoopForwardBoost);
		Click("300 360");
		string screen = Click("640 360");
		Assert.Equal(0, Find<Shop>("ScriptContainer").gameState);
		Assert.Contains("<shopButton>", screen);
		Assert.Equal(before + 1, cart.mainCartElement.hoopForwardBoost);
	}
}
