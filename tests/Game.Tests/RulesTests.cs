using UnityEngine;
using Xunit;

// The rules that runs and the shop rest on: shop selection, affordability, pause.
public class RulesTests : SceneTest
{
	/// <summary>
	/// SendMessage calls AttemptSelect by name on the Save object's components.
	/// </summary>
	static void Select(int n) { GameObject.Find("Save").SendMessage("AttemptSelect", n); }

	[Fact]
	public void AttemptSelectShowsAnAchievementItemsProgressAndWaitsWhileFrozen()
	{
		Frames(90);
		var save = Find<Save>("Save");
		var gui = Find<ShopBuyingGui>("ShopGui");
		// This holds the game's array, not a copy, so later asserts read the game's own writes.
		int[] s = save.cartElementStates;

		// an achievement item is not sold for money: its window shows the progress bar, its buy button gives nothing
		Select(6);
		Frames(60);
		Assert.Contains("0% Unlocked", Run("screen"));
		Run("click 200 600");
		// The state stays 4: the buy button sold nothing.
		Assert.Equal(4, s[6]);

		// frozen (a tutorial screen is up): nothing happens
		save.freeze = true;
		s[2] = 0;
		Select(2);
		Select(3);
		Assert.Equal(0, s[2]);
		// theElement still shows the item selected before the freeze.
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
		// Stunt A costs exactly the 300 held and changes state; stunt B at 400 does not.
		Assert.Equal(new[] { 18, 19 }, new[] { s[71], s[72] });

		// One below cart 3's price of 300, so cart 3 falls back to 4.
		save.money = 299;
		save.achievements[0].score = save.achievements[0].maxScore; // unlocks cart 6 (achievement 1)
		save.SetBlinkingStateForObjectsThatAreBuyable();
		Assert.Equal(new[] { 4, 3 }, new[] { s[3], s[6] });
		Assert.Equal(19, s[71]);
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
		// One frame lets the pause take effect before the position is recorded.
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
