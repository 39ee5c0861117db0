/*
 * Builds the static tables the scene starts from: a cart element database of 95 entries, a fresh
 * save folder with eight slots, and a text table of 161 entries. Elements fills each index by
 * range into named groups with stepped prices and stats. It then gives premium ranges and
 * achievement items an unpayable price and applies the base physics to element 79. NewGame gives
 * every slot the same achievement targets and element states, indexed by the same element numbers
 * as the database. Texts is filled once by MakeTexts when the class is initialised, and other
 * parts read it at fixed positions.
 */
using UnityEngine;

// Scene data: the cart element database, the new-game save and the texts.
public static partial class GameScene
{
	// Element 79 is always added to the selected elements (Database): it holds the cart's base physics.
	static CartElement BaseCart(CartElement e)
	{
		e.HopInTime = 1; e.JumpTime = 1; e.hopInTimeMultiplier = 1; e.jumpOutTimeMultiplier = 1;
		e.bonusToRunningSpeedBoost = 10; e.bonusToRunningSpeedConstant = 15; e.bonusToRunningSpeedIn = 4; e.accelerationAfterHopIn = 6;
		e.bonusToJumpOut = 1.5f;
		e.bonusToPhysicsWeightGlobal = 2; e.bonusToPhysicsWeightAtJumpOut = 8;
		e.bonusToPhysicsGravityGlobal = -5; e.bonusToPhysicsGravityAtRunning = -5; e.bonusToPhysicsGravityAtHopIn = -5;
		e.bonusToPhysicsGravityAtJumpOut = -5; e.bonusToPhysicsGravityAtLanded = -10; e.bonusToPhysicsGravityAtFail = -10;
		e.bonusToPhysicsDragGlobal = 0.2f; e.bonusToPhysicsDragAtRunning = 0.1f; e.bonusToPhysicsDragAtLanded = 1; e.bonusToPhysicsDragAtFail = 1;
		e.bonusToTurningDrag = 2; e.bonusToTurningSpeedGlobal = 600;
		e.bonusToFuelBurnOut = 1; e.bonusToRocketAcceleration = 20; e.bonusToDynamicFriction = 1;
		e.rideEndTime = 3; e.endOfRideTimer = 2; e.angularTouchdownSlowdownSpeed = 1; e.stratosphereHeight = 300;
		e.frictionTreshold = 1; e.criticalTheshold = 2.4f; e.criticalBonus = 1; e.bootSwipeMax = 0.5f;
		e.wingTime = 1; e.wingPower = 10; e.hoopForwardBoost = 5; e.upForce = 2;
		e.soundNumberWheels = 1; e.soundNumberCart = 2; e.rampStartChunk = 4;
		return e;
	}

	// Premium elements (MetaConfig BLUE/LEGENDARY) are never sold: no player can pay their price.
	static bool Premium(int n)
	{
		// Ranges are inclusive and paired by index, for example 7..12 and 88..94; n = 9 falls in
		// the first pair and returns true, while n = 6 falls in none and returns false.
		int[] from = { 7, 18, 29, 36, 43, 49, 77, 88 }, to = { 12, 24, 33, 39, 45, 54, 81, 94 };
		for (int i = 0; i < from.Length; i++) if (n >= from[i] && n <= to[i]) return true;
		return false;
	}

	static CartElement[] Elements()
	{
		// Indices 0..94 are the element numbers that the save states, hub models and shop textures
		// also use. Index 0 and every number outside the named groups (61..65 and 82) fall through
		// to the last branch and become "Unused".
		var a = new CartElement[95];
		for (int n = 0; n < a.Length; n++)
		{
			var e = a[n] = New<CartElement>();
			int k;
			// k is the position inside the group, so the first element of each group has k = 0.
			// For example, n = 5 gives k = 4, "Cart 5", price 600, accelerationAfterHopIn 4 and
			// bonusToJumpOut 0.8, while n = 1 is free. Stunt names count letters from 'A', so n =
			// 71 is "Stunt A" and n = 81 is "Stunt K". The Kicker branch sets no price at all.
			if (n >= 1 && n <= 12) { k = n - 1; e.Name = "Cart " + (k + 1); e.price = 150 * k; e.accelerationAfterHopIn = k; e.bonusToJumpOut = 0.2f * k; }
			else if (n <= 24 && n >= 13) { k = n - 13; e.Name = "Rocket " + (k + 1); e.price = 200 + 200 * k; e.bonusToFuelAmount = 3 + 0.5f * k; e.bonusToRocketAcceleration = 5 * k; }
			else if (n <= 33 && n >= 25) { k = n - 25; e.Name = "Wings " + (k + 1); e.price = 150 * k; e.upForce = 1 + 0.5f * k; e.wingTime = 0.1f * k; e.wingPower = 5 * k; }
			else if (n <= 39 && n >= 34) { k = n - 34; e.Name = "Wheels " + (k + 1); e.price = 200 + 200 * k; e.bonusToTurningSpeedGlobal = 100 + 50 * k; e.bonusToDynamicFriction = 0.1f * k; }
			else if (n <= 45 && n >= 40) { k = n - 40; e.Name = "Fuel tank " + (k + 1); e.price = 100 + 100 * k; e.tankFuel = 4 + 2 * k; }
			else if (n <= 54 && n >= 46) { k = n - 46; e.Name = "Boots " + (k + 1); e.price = k == 0 ? 0 : 100 + 120 * k; e.bonusToRunningSpeedBoost = 2 * k; e.bonusToRunningSpeedConstant = k; }
			else if (n <= 60 && n >= 55) { k = n - 55; e.Name = "Kicker " + (k + 1); e.criticalBonus = 0.2f * k; }
			else if (n <= 70 && n >= 66) { k = n - 66; e.Name = "Gear " + (k + 1); e.price = 300 * k; e.hoopForwardBoost = k; }
			else if (n <= 81 && n >= 71) { k = n - 71; e.Name = "Stunt " + (char)('A' + k); e.price = 300 + 100 * k; }
			else if (n >= 83) { k = n - 83; e.Name = "Ramp " + (k + 1); e.price = 250 * k; }
			else e.Name = "Unused " + n;
			// Runs after the group branch, so it overrides the stepped price: element 9 would be
			// "Cart 9" at 1200 but ends up at 9999999.
			if (Premium(n)) e.price = 9999999;
		}
		// achievement items: unlocked by achievements[achievmentNumber - 1] (flips, runs, near crashes, hops, critical jumps, length), never sold for money
		int[] items = { 6, 17, 35, 28, 48, 87 }, numbers = { 1, 4, 3, 7, 11, 16 };
		// Each listed item is the element just before a premium range (6, 17, 28, 35, 48, 87), so
		// none of them is also premium. Item 17, for example, gets achievmentNumber 4 and loses
		// its stepped price of 1000.
		for (int i = 0; i < items.Length; i++) { a[items[i]].achievmentNumber = numbers[i]; a[items[i]].price = 9999999; }
		// Called after both pricing passes. Element 79 is "Stunt I" in a premium range, and
		// BaseCart touches neither its name nor its price.
		BaseCart(a[79]);
		return a;
	}

	static SaveFolder NewGame()
	{
		var folder = New<SaveFolder>();
		folder.selectedSlot = 0;
		folder.config.shadows = true;
		folder.config.touchJoystickSize = 0.25f;
		folder.saves = News<SaveStruct>(8);
		// Sixteen targets, one per achievement type; they fill achievements 0..15, and the other
		// 26 of the 42 keep whatever News gives them.
		float[] maxScores = { 10, 50, 10, 20, 10, 5, 20, 10, 10, 5, 10, 1000, 10000, 10, 5, 5000 };
		foreach (var slot in folder.saves)
		{
			slot.saveSlotName = "Slot";
			slot.tut = new bool[20];
			slot.achievements = News<Achievement>(42);
			for (int i = 0; i < maxScores.Length; i++) slot.achievements[i].maxScore = maxScores[i];
			// Length 96. Indices 0 and 95 are not written by the steps below and keep the array
			// default of 0.
			var s = slot.cartElementStates = new int[96];
			// The steps run in order and later ones overwrite earlier ones: each element 1..94
			// starts at 4, then the first element of six groups, the unnamed numbers and the
			// stunts get their own values.
			for (int n = 1; n <= 94; n++) s[n] = 4;
			// These are the k = 0 elements of the Cart, Wings, Boots, Kicker, Gear and Ramp
			// groups, the same ones Elements prices at 0 or leaves unpriced.
			foreach (int n in new[] { 1, 25, 46, 55, 66, 83 }) s[n] = 1;
			for (int n = 61; n <= 65; n++) s[n] = 0;
			// Element 66 keeps its 1, since this range starts at 67.
			for (int n = 67; n <= 70; n++) s[n] = 0;
			// Covers all eleven stunts, including the premium 77..81 and element 79.
			for (int n = 71; n <= 81; n++) s[n] = 19;
			s[82] = 0;
		}
		return folder;
	}

	static readonly string[] Texts = MakeTexts();

	static string[] MakeTexts()
	{
		// 161 slots, each starting as an empty string so that no index skipped below holds null.
		var t = new string[161];
		for (int i = 0; i < t.Length; i++) t[i] = "";
		string[] tutorials =
		{
			"Tap to push the cart and start running", "Swipe forward to run faster", "Tap now to jump in!", "Tap now to jump out!",
			"Tap when the bar is full", "Use the rocket in the air", "Land on both wheels", "Turn the cart with the arrows and slide the buttons for stunts",
			"Buy new parts in the shop", "Fuel tanks feed the nitro", "Stunts give points", "Flips raise the multiplier",
			"Hops lift you higher", "Ride on one wheel for a bonus", "Fly close to the ground for a near crash bonus", "Longer runs earn more money",
			"Pick an element and buy it",
		};
		// Tutorials take 0..16, and the goals copied next take 17..32, one goal per achievement
		// type in the same order as the achievement names and maxScores.
		tutorials.CopyTo(t, 0);
		string[] goals =
		{
			"Flip the cart in the air", "Do stunts", "Survive near crashes", "Finish runs", "Stay in the air", "Chain different stunts",
			"Hop in the air", "Ride on one wheel", "Land cleanly after a stunt", "Use the nitro", "Hit critical jumps", "Fly high",
			"Spend money in the shop", "Make a perfect run", "Heat up the cart by falling fast", "Fly far",
		};
		goals.CopyTo(t, 17);
		t[33] = "Get ready to jump into the cart";
		t[34] = "Watch the bar fill up";
		t[55] = "wheel ride";
		t[56] = "COMBO";
		t[58] = "Best score"; t[59] = "Best length"; t[60] = "Best height"; t[61] = "Best finesse";
		string[] units =
		{
			"flip", "stunt", "near crash", "run", "minute in the air", "combo", "hop", "wheel ride", "clean landing", "minute of nitro",
			"critical jump", "m of height", "$ spent", "perfect run", "heat-up", "m of length",
		};
		string[] pluralUnits =
		{
			"flips", "stunts", "near crashes", "runs", "minutes in the air", "combos", "hops", "wheel rides", "clean landings", "minutes of nitro",
			"critical jumps", "m of height", "$ spent", "perfect runs", "heat-ups", "m of length",
		};
		// Plural forms fill 75..90 and singular forms 92..107, so both lists keep the achievement
		// order, with type i at 75 + i and 92 + i; index 91 is left as it was.
		pluralUnits.CopyTo(t, 75);
		units.CopyTo(t, 92);
		// Written after the singular units, whose last entry is 107, so nothing overwrites it.
		t[108] = "minutes";
		t[114] = "Time played";
		t[121] = "New wings to buy"; t[122] = "New stunts to learn"; t[123] = "Refill your fuel tanks"; t[124] = "New boots to buy";
		t[125] = "New wheels to buy"; t[126] = "New rockets to buy"; t[127] = "New ramps to buy";
		t[128] = "m record bonus!"; t[129] = "m bonus"; t[130] = "km record bonus!"; t[131] = "km bonus";
		t[132] = "New gear to buy"; t[135] = "New carts to buy";
		// Each event uses three consecutive entries starting at 136, matching eventNameloc = 136 +
		// 3 * i in Managers: event 1 reads 139, 140 and 141.
		t[136] = "Speed event"; t[137] = "Double speed on the ramp"; t[138] = "Swipe hard to use it";
		t[139] = "Gold event"; t[140] = "Double money for this run"; t[141] = "Land safely to keep it";
		t[159] = "Activate"; t[160] = "Skip";
		return t;
	}
}
