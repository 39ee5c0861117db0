/*
 * Holds the player's shop state: one state code per cart element, money, exp, achievements and
 * high scores. AttemptSelect turns a tap into either a selection or the buy window. Select keeps
 * one selected element per group and refreshes the ramp. ResetSave recomputes the buyable states,
 * then the category states, and then pushes the element states to Database and Shop. Awake looks
 * up four objects by name, so they must exist before it runs.
 */
using UnityEngine;
using System;

public class Save : MonoBehaviour
{
	[Serializable]
	public class CategoryStates
	{
		/// <summary>
		/// Nine entries, one for each range in catFirst and catLast.
		/// </summary>
		public int[] cat = new int[9]; // 0 locked, 1 something new to buy, 2 open
	}

	// 0 owned, 1 selected, 2 can buy, 3 can buy (new, blinking), 4 not enough money
	// stunts 71-81: 20 buyable, 19/18 level 0, 17/16 level 1, 15/14 level 2, 13 level 3 (even = next level affordable)
	public int[] cartElementStates = new int[96];
	public long money;
	public long exp;
	public Achievement[] achievements;
	public HighScoreSlot highScoreSlot;
	public bool[] tut;
	public bool freeze;
	public CategoryStates cat = new CategoryStates();

	// groups with one selected element each
	static readonly int[] groupFirst = { 1, 13, 25, 34, 40, 46, 55, 66, 83 };
	static readonly int[] groupLast = { 12, 24, 33, 39, 45, 54, 60, 70, 94 };
	// shop categories: cat.cat[i] is Shop gameState i + 3
	static readonly int[] catFirst = { 1, 13, 25, 34, 40, 46, 83, 71, 66 };
	static readonly int[] catLast = { 12, 24, 33, 39, 45, 54, 94, 81, 70 };

	Shop shop;
	CartBehav cart;
	Database data;
	ShopBuyingGui guiBuying;

	void Awake()
	{
		shop = GameObject.Find("ScriptContainer").GetComponent<Shop>();
		cart = GameObject.Find("CartContainer").GetComponent<CartBehav>();
		data = GameObject.Find("ScriptCartElementDatabase").GetComponent<Database>();
		guiBuying = GameObject.Find("ShopGui").GetComponent<ShopBuyingGui>();
	}

	public void ResetSave()
	{
		freeze = false;
		SetBlinkingStateForObjectsThatAreBuyable();
		UpdateCategoryAll();
		SendCartArrToDatabaseForProcessing();
		SendCartElementsToScriptContainer();
	}

	public void AttemptSelect(int n)
	{
		// While frozen, every tap is ignored.
		if (freeze)
			return;

		if (IsStunt(n))
		{
			// Stunts above 13, the top level, open the buy window for the next level.
			if (cartElementStates[n] > 13)
				OpenBuyWindow(n);
		}
		else if (cartElementStates[n] <= 1)
		{
			// Owned or selected elements are selected directly, and the buy window is closed.
			guiBuying.buyIson = false;
			Select(n);
			shop.CartElementMirrorPopulate(cartElementStates);
			guiBuying.ResetTimerOfCurrentSelection(n);
		}
		else
		{
			// Opening a new, blinking element stops its blinking.
			if (cartElementStates[n] == 3)
				cartElementStates[n] = 2;
			OpenBuyWindow(n);
		}
	}

	void OpenBuyWindow(int n)
	{
		CartElement element = data.databaseAsset.cartElementArray[n];
		guiBuying.buyIson = true;
		// Elements with an achievement number open the buy window in achievement mode.
		if (element.achievmentNumber > 0)
			guiBuying.achieveOn = true;
		else
			guiBuying.achieveOff = true;
		guiBuying.GotoSHOP(n, element.price, 0);
		guiBuying.ResetTimerOfCurrentSelection(n);
	}

	public void SuccessfullySelect(int n)
	{
		Select(n);
		guiBuying.ResetTimerOfCurrentSelection(n);
	}

	void Select(int n)
	{
		for (int g = 0; g < groupFirst.Length; g++)
		{
			if (n >= groupFirst[g] && n <= groupLast[g])
			{
				// Clears any selection in n's group, so n becomes its only selected element.
				for (int i = groupFirst[g]; i <= groupLast[g]; i++)
				{
					if (cartElementStates[i] == 1)
						cartElementStates[i] = 0;
				}
			}
		}
		cartElementStates[n] = 1;
		// Every selection recomputes the ramp, since n may be a ramp.
		WhatRampWeAreOn();
	}

	public void SetBlinkingStateForObjectsThatAreBuyable()
	{
		for (int c = 0; c < catFirst.Length; c++)
		{
			for (int n = catFirst[c]; n <= catLast[c]; n++)
			{
				int s = cartElementStates[n];
				if (IsStunt(n))
				{
					if (s >= 14 && s <= 19)
						cartElementStates[n] = CanGet(n) ? s - s % 2 : s - s % 2 + 1;
				}
				else if (s >= 2)
				{
					// Non-stunt states 2-4 become 4 when unaffordable, and 4 returns to 3,
					// blinking, once affordable; 2 and 3 stay as they are.
					if (!CanGet(n))
						cartElementStates[n] = 4;
					else if (s == 4)
						cartElementStates[n] = 3;
				}
			}
		}
	}

	bool CanGet(int n)
	{
		CartElement element = data.databaseAsset.cartElementArray[n];
		// achievmentNumber is 1-based, so achievement 1 is achievements[0], and the element is
		// unlocked when its score has reached maxScore.
		if (element.achievmentNumber > 0)
			return achievements[element.achievmentNumber - 1].score >= achievements[element.achievmentNumber - 1].maxScore;
		// The price is scaled and truncated; for example, 1000 × 0.85 = 850 is affordable with 850
		// money.
		return (int)(element.price * cart.multipliers.cartElementPrice) <= money;
	}

	static bool IsStunt(int n)
	{
		return n >= 71 && n <= 81;
	}

	public void UpdateCategoryAll()
	{
		for (int c = 0; c < catFirst.Length; c++)
		{
			int state = 0;
			for (int n = catFirst[c]; n <= catLast[c]; n++)
			{
				int s = cartElementStates[n];
				// A category is 1 as soon as one element is new, else 2 if any element is open
				// (stunts at level 1 or above), else 0.
				bool isNew = IsStunt(n) ? s >= 14 && s % 2 == 0 : s == 3;
				bool open = IsStunt(n) ? s <= 17 : s <= 2;
				if (isNew)
				{
					state = 1;
					break;
				}
				if (open)
					state = 2;
			}
			cat.cat[c] = state;
		}
	}

	public void SendCartArrToDatabaseForProcessing()
	{
		data.CombineParametersToCartContainer(cartElementStates);
	}

	public void SendCartElementsToScriptContainer()
	{
		shop.CartElementMirrorPopulate(cartElementStates);
	}

	public void WhatRocketWeHaveToCart()
	{
		// Passes 0 when no rocket in 13-24 is selected.
		cart.WhatRocketWeHaveSet(SelectedIn(13, 24));
	}

	public void WhatRampWeAreOn()
	{
		int ramp = SelectedIn(83, 94);
		// Ramps are numbered from 1: element 83 gives 1 and 94 gives 12, and no selection also
		// gives 1.
		cart.SetRampWeAreOn(ramp == 0 ? 1 : ramp - 82);
	}

	int SelectedIn(int first, int last)
	{
		for (int i = first; i <= last; i++)
		{
			if (cartElementStates[i] == 1)
				return i;
		}
		return 0;
	}

	public void SetOurHighscore(int score, int length, int height, int finesse)
	{
		// Records broken in the same call share one timestamp.
		DateTime now = DateTime.Now;
		if (score > highScoreSlot.score)
		{
			highScoreSlot.score = score;
			highScoreSlot.scoreTime = now;
		}
		if (length > highScoreSlot.length)
		{
			highScoreSlot.length = length;
			highScoreSlot.lengthTime = now;
		}
		if (height > highScoreSlot.height)
		{
			highScoreSlot.height = height;
			highScoreSlot.heightTime = now;
		}
		if (finesse > highScoreSlot.finesse)
		{
			highScoreSlot.finesse = finesse;
			highScoreSlot.finesseTime = now;
		}
	}

	public string GiveMeDateTime(DateTime dateTime)
	{
		return dateTime.ToString("dd.MM.yyyy");
	}

	public void BlueAccess(int category)
	{
		Debug.Log("Blue items of shop category " + category + " are locked");
	}

	public void LegendaryAccess(int category)
	{
		Debug.Log("Legendary items of shop category " + category + " are locked");
	}
}
