/*
 * Builds the screen-side objects: the shop with its buy window and score counters, the slide
 * buttons and atlas textures, the signs, hints, rewards and tutorial texts, the in-game menu pages
 * and the uGUI windows. Most methods create objects under camRig or at the root, size arrays to
 * match other tables, and fill them with fixed layout numbers. Several arrays are indexed by the
 * 95 element numbers or the 16 achievement types. Buttons must run before any call to Slide, which
 * reads the sbm field Buttons sets. Clickable uGUI objects are tied to actions through
 * UiButtons.Register under a name, sometimes with several names on one object.
 */
using UnityEngine;
using UnityEngine.UI;

// Screen parts: slide buttons, the shop and its buy window, signs, counters, tutorial texts, info boxes,
// the in-game menu and the uGUI windows (their buttons are registered by name).
public static partial class GameScene
{
	static SlideButtonManager sbm;

	static void ShopObjects()
	{
		// Shop goes on scriptContainer, where Wire later fetches it with GetComponent.
		var shop = Add<Shop>(scriptContainer);
		shop.backButton = Window("ShopBackWindow", AnimationDirection.left);
		var back = Ui("ShopBackButton", shop.backButton.gameObject);
		// The lambda calls ExitShopButton on the shop built here when the ShopBack action runs.
		UiButtons.Register("ShopBack", back, () => shop.ExitShopButton());
		shop.polaroidPhoto = Obj("PolaroidPhoto", camRig, 0, 0, 4);
		shop.polaroidPhotoSkin = Obj("PolaroidPhotoSkin", shop.polaroidPhoto);
		Rend(shop.polaroidPhotoSkin, 1);
		shop.arrow = Tex("shopArrow");
		shop.exitTexturere = Tex("shopExit");
		// Loads 112 textures by prefix, then replaces slots 0, 1 and 99; the replacements must
		// come after Texs, or Texs would overwrite them.
		shop.bttnTxt = Texs("shopElement", 112);
		shop.bttnTxt[0] = Tex("shopButton");
		shop.bttnTxt[1] = Tex("pushButton");
		shop.bttnTxt[99] = Tex("rocketButton");
		shop.shopGuiStyles = Styles(21);
		shop.heroCart = cartGo;
		shop.interpolationSpeedArr = new[] { 2f, 2f };
		// Nine categories, each with a normal texture and a grey one named by appending "Grey"
		// (catBoots and catBootsGrey, for example); bv maps each position to itself.
		string[] categories = { "catBoots", "catWings", "catCarts", "catRockets", "catFuel", "catWheels", "catRamps", "catStunts", "catGear" };
		shop.gtex = new GreyedOutTexture[categories.Length];
		shop.bv = new int[categories.Length];
		for (int i = 0; i < categories.Length; i++)
		{
			shop.gtex[i] = new GreyedOutTexture { main = Tex(categories[i]), grey = Tex(categories[i] + "Grey") };
			shop.bv[i] = i;
		}
		// Uses whatever length buttonTotalScale already has; the array is not resized here.
		for (int i = 0; i < shop.buttonTotalScale.Length; i++) shop.buttonTotalScale[i] = 1;
		shop.offsetButtonsArr = new Vector4[100];
		shop.backOnoff = OnOff(3);

		var counters = Add<CounterBehav>(scriptContainer);
		counters.hero = cartGo;
		counters.distanceMarker = distanceMarker;
		// The length, height and finesse counters sit left, right and centre at y 1 in front of
		// camRig; their roller objects get 7, 7 and 5 as the Rend argument.
		counters.lengthCounter.allThing = Obj("LengthCounter", camRig, -1, 1, 3);
		counters.lengthCounter.rollers = Obj("LengthRollers", counters.lengthCounter.allThing);
		Rend(counters.lengthCounter.rollers, 7);
		counters.heightCounter.allThing = Obj("HeightCounter", camRig, 1, 1, 3);
		counters.heightCounter.rollers = Obj("HeightRollers", counters.heightCounter.allThing);
		Rend(counters.heightCounter.rollers, 7);
		counters.finesseCounter.allThing = Obj("FinesseCounter", camRig, 0, 1, 3);
		counters.finesseCounter.rollers = Obj("FinesseRollers", counters.finesseCounter.allThing);
		Rend(counters.finesseCounter.rollers, 5);
		counters.lenghtArrPositions = new GameObject[4];
		counters.heightArrPositions = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Four alternative places per counter, each 0.2 further out and 0.5 lower than the
			// last: length place 3 is at (-1.6, 0, 3) and height place 3 at (1.6, 0, 3).
			counters.lenghtArrPositions[i] = Obj("LengthCounterPlace" + i, camRig, -1 - i * 0.2f, 1.5f - i * 0.5f, 3);
			counters.heightArrPositions[i] = Obj("HeightCounterPlace" + i, camRig, 1 + i * 0.2f, 1.5f - i * 0.5f, 3);
		}
		counters.blurTresholds = new[] { 1f, 5f, 20f, 50f };
		var ms = counters.moneySigns;
		var signs = Obj("GoodbyeSigns", null);
		// Nine result rows stacked 0.05 apart, from 0.7 down to 0.3; the nine-entry arrays below
		// hold one value per row in this order.
		ms.earnedMoney = Text("EarnedMoney", signs, 0.5f, 0.7f);
		ms.totalMoney = Text("TotalMoney", signs, 0.5f, 0.65f);
		ms.earnedStars = Text("EarnedStars", signs, 0.5f, 0.6f);
		ms.totalStars = Text("TotalStars", signs, 0.5f, 0.55f);
		ms.stuntScore = Text("StuntScore", signs, 0.5f, 0.5f);
		ms.flips = Text("Flips", signs, 0.5f, 0.45f);
		ms.hops = Text("Hops", signs, 0.5f, 0.4f);
		ms.X = Text("Length", signs, 0.5f, 0.35f);
		ms.Y = Text("Height", signs, 0.5f, 0.3f);
		ms.xOffsetArr = new[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
		ms.displayedScores = new float[9];
		ms.counterTimes = new float[9];
		ms.clampedCounterTimes = new float[9];
		// Row i starts its count at 0.2 * i, so the ninth row, Height, starts at 1.6.
		ms.startCounterAtThisTime = new[] { 0f, 0.2f, 0.4f, 0.6f, 0.8f, 1f, 1.2f, 1.4f, 1.6f };
		ms.NumberCountersTimes = new float[9];
		ms.signsCountTime = 3;
		Add<Stats>(scriptContainer);

		var gui = Add<ShopBuyingGui>(new GameObject("ShopGui"));
		gui.yellowPriceIcon = new[] { Tex("priceStar"), Tex("priceDollar") };
		gui.fB = News<FlareObject>(3);
		// Three flares at x -1, 0 and 1 in front of camRig, each with the same upward offset.
		for (int i = 0; i < 3; i++) { gui.fB[i].flare = Obj("BuyFlare" + i, camRig, i - 1, 0, 4); gui.fB[i].offset = new Vector3(0, 2, 0); }
		gui.achIconParams = new Vector4(0.1f, 0.15f, 0, 0);
		gui.barParams = new Vector4(0.55f, 0.8f, 0.4f, 0.06f);
		gui.buyParticle = Particles("BuyParticles", camRig);
		gui.FOTO = Obj("BuyPhoto", camRig, 0, 0, 4);
		Anim(gui.FOTO, "enter,leave,shake,stock", "");
		gui.fotoSkin = Obj("BuyPhotoSkin", gui.FOTO);
		Rend(gui.fotoSkin, 2).enabled = false;
		var money = Obj("ShopMoney", null);
		gui.muney = Text("Money", money, 0.85f, 0.95f);
		gui.muney2 = Obj("Money3D", camRig, 2, 1.5f, 4);
		gui.muney2EasyFont = Font3D("MoneyText", gui.muney2, 0, 0, 0);
		gui.muneyDollar2EasyFont = Font3D("MoneyDollar", gui.muney2, 0.5f, 0, 0);
		gui.stars = Text("Stars", money, 0.85f, 0.9f);
		gui.star = Picture("StarIcon", money, 0.8f, 0.9f, Tex("starIcon"));
		gui.dollar = Picture("DollarIcon", money, 0.8f, 0.95f, Tex("dollarIcon"));
		gui.startPositions = new Vector3[5];
		var buy = Obj("BuyWindow", null);
		// Five buy-window parts, matching the five entries of offsetsBUY and startPositions;
		// BuySign and BuyLevel start without a texture.
		gui.BUYItems = new[] { Picture("BuyPriceIcon", buy, 0.6f, 0.3f, Tex("priceDollar")).gameObject, Text("BuyPrice", buy, 0.65f, 0.3f).gameObject,
			Picture("BuyFrame", buy, 0.6f, 0.5f, Tex("buyFrame")).gameObject, Picture("BuySign", buy, 0.05f, 0.1f, null).gameObject, Picture("BuyLevel", buy, 0.6f, 0.6f, null).gameObject };
		gui.offsetsBUY = new Vector3[5];
		for (int i = 0; i < 5; i++) gui.offsetsBUY[i] = new Vector3(1.5f, 0, 0);
		gui.style = Styles(8);
		// One photo and one name sign per element number 0..94; signs 61..63, numbers that no
		// element group uses, are then replaced by stunt level textures.
		gui.polaroidPhotos = Texs("elementPhoto", 95);
		gui.FancySigns = Texs("elementName", 95);
		gui.FancySigns[61] = Tex("stuntLevel1");
		gui.FancySigns[62] = Tex("stuntLevel2");
		gui.FancySigns[63] = Tex("stuntLevel3");
		gui.BUY1 = Tex("buyButton"); gui.BUY2 = Tex("tooExpensive"); gui.BUY3 = Tex("tooExpensiveBlink");
		gui.BUY4 = Tex("unlockButton"); gui.BUY5 = Tex("buyButtonPressed"); gui.BUY6 = Tex("refillButton");
		gui.BuyButtonParams = new Vector4(0.55f, 0.75f, 0.3f, 0.2f);
		gui.achievSwapTimerSpeed = 3;
	}

	/// <summary>
	/// Fills one of the 73 slide buttons that Buttons creates and unhides it, so i must be below
	/// 73; every button gets offset distance 0.3.
	/// </summary>
	static void Slide(int i, string title, int batch, int position, int dir, Texture2D image)
	{
		// Reads the sbm field, so Buttons must have run first; while sbm is null this throws a
		// NullReferenceException.
		var b = sbm.slideButtons[i];
		b.title = title; b.batch = batch; b.position = position; b.offsetDir = dir; b.offsetDistance = 0.3f; b.image = image; b.hidden = false;
	}

	static void Buttons()
	{
		var go = new GameObject("ButtonManager");
		sbm = Add<SlideButtonManager>(go);
		Add<SlideButtonManagerOverwrite>(go);
		sbm.batch = News<ButtonBatch>(32);
		// All 32 batches get identical settings.
		foreach (var b in sbm.batch) { b.timeScale = -497; b.involveOffset = true; b.offsetDistance = 0.3f; }
		sbm.slideButtons = News<SlideButton>(73);
		// All 73 buttons start hidden in batch 1 with the title "unused"; only the indices passed
		// to Slide below become visible.
		foreach (var b in sbm.slideButtons) { b.batch = 1; b.hidden = true; b.title = "unused"; }
		sbm.styles = Styles(1);
		sbm.bDS.buttonGap = new Vector3(0.01f, 0.01f, 0);
		sbm.bDS.butonTotalOffset = new Vector3(0.8433f, 0.76f, 0);
		sbm.bDS.buttonStrech = new Vector3(-1, -1, 0);
		sbm.bDS.offsetMultiply = 1;
		// stunt chains: index = orderNo - 1, see StuntManager
		Slide(0, "stunt A", 2, 0, 0, Tex("stuntA"));
		Slide(6, "stunt E", 2, 1, 0, Tex("stuntE"));
		Slide(10, "stunt I", 2, 2, 0, Tex("stuntI"));
		// Buttons in one batch take consecutive positions from 0: batch 3 holds indices 13, 3, 4
		// and 5 at positions 0..3.
		Slide(13, "stunt A end", 3, 0, 0, Tex("stuntAEnd"));
		Slide(3, "stunt A to B", 3, 1, 0, Tex("stuntB"));
		Slide(4, "stunt A to C", 3, 2, 0, Tex("stuntC"));
		Slide(5, "stunt A to D", 3, 3, 0, Tex("stuntD"));
		Slide(14, "back to stunt A", 4, 0, 0, Tex("stuntABack"));
		Slide(15, "stunt E end", 6, 0, 0, Tex("stuntEEnd"));
		Slide(18, "stunt H", 6, 1, 0, Tex("stuntH"));
		Slide(16, "stunt F", 6, 2, 0, Tex("stuntF"));
		Slide(20, "stunt G", 8, 0, 0, Tex("stuntG"));
		Slide(19, "stunt G back", 8, 1, 0, Tex("stuntGBack"));
		Slide(21, "stunt F to G", 9, 0, 0, Tex("stuntFG"));
		Slide(22, "stunt H back", 10, 0, 0, Tex("stuntHBack"));
		Slide(25, "stunt I end", 11, 0, 0, Tex("stuntIEnd"));
		Slide(23, "stunt J", 11, 1, 0, Tex("stuntJ"));
		Slide(24, "stunt K", 11, 2, 0, Tex("stuntK"));
		Slide(26, "stunt K back", 12, 0, 0, Tex("stuntKBack"));
		for (int i = 0; i < 16; i++)
		{
			// Sixteen achievement buttons, indices 29..44, in batch 14 at positions 6..21, in
			// achievement order.
			Slide(29 + i, "achievement " + i, 14, 6 + i, 1, null);
			sbm.slideButtons[29 + i].energyOn = true;
			// Types 4 and 9 are Air time and Nitro, counted in minutes in the text table; types 11
			// and 15 are Height and Length.
			sbm.slideButtons[29 + i].showMinuteSeconds = i == 4 || i == 9;
			sbm.slideButtons[29 + i].precentOn = i == 11 || i == 15;
		}
		// Index 45 comes right after the last achievement button, 44.
		Slide(45, "achievement progress", 15, 14, 1, Tex("achievementProgress"));
		sbm.slideButtons[45].energyOn = true;
		Slide(46, "nitro hint", 16, 12, 2, Tex("nitroHint"));
		Slide(47, "tap now", 26, 14, 2, Tex("tapNow"));
		Slide(48, "swipe to run", 27, 14, 2, Tex("swipeHint"));
		Slide(49, "shop achievement", 13, 17, 3, Tex("shopAchievement"));
		Slide(50, "high score panel", 30, 14, 1, Tex("highScorePanel"));
		Slide(62, "achievements", 28, 23, 3, Tex("achievementsButton"));
		Slide(63, "high scores", 28, 22, 3, Tex("highScoresButton"));
		Slide(72, "continue", 31, 0, 0, Tex("continueButton"));

		var atlas = Add<AtlasButtons>(new GameObject("AtlasButtons"));
		atlas.tc = News<TexCanvas>(10);
		string[] canvases = { "achievementIcon", "atlas", "ownedElement", "selectedElement", "buyableElement", "stuntLocked", "stuntLevel0_", "stuntLevel1_", "stuntLevel2_", "stuntLevel3_" };
		// Piece counts per canvas: 17 achievement icons, one atlas, 95 for each element-state
		// canvas and 12 for each stunt canvas.
		int[] pieces = { 17, 1, 95, 95, 95, 12, 12, 12, 12, 12 };
		for (int i = 0; i < 10; i++) atlas.tc[i].piece = Texs(canvases[i], pieces[i]);
		// Replaced after Texs fills the canvas: element pieces 61 and 62, numbers no element group
		// uses, and below that stunt piece 11, the last of 12.
		atlas.tc[4].piece[61] = Tex("notEnoughMoneyLeft");
		atlas.tc[4].piece[62] = Tex("notEnoughMoneyRight");
		atlas.tc[5].piece[11] = Tex("stuntForMoney");
	}

	static void Screens()
	{
		var signMain = new GameObject("SignMain");
		var sign = Add<GuiSign>(signMain);
		sign.git = signMain.AddComponent<GUITexture>();
		sign.git.pixelInset = new Rect(0, 0, 400, 100);
		sign.quitButton = new GameObject("MenuButton").AddComponent<GUITexture>();
		sign.menuButtons = new[] { Tex("menuButton"), Tex("backButton") };
		sign.quitButton.texture = sign.menuButtons[0];
		sign.quitButtonSize = new Vector2(0.08f, 0.12f);
		sign.additionalSquash = new Vector2(1, 1);
		sign.signPositionScale = new Vector4(0.35f, 0.75f, 0.3f, 0.08f);
		// Ten sign textures by prefix, after which the first and the last are replaced by named
		// textures.
		sign.texturesGUI = Texs("sign", 10);
		sign.texturesGUI[0] = Tex("signTapToStart");
		sign.texturesGUI[9] = Tex("signEmpty");
		// Set after slot 0 is replaced, so the sign starts on signTapToStart.
		sign.git.texture = sign.texturesGUI[0];

		var items = Add<MenuItems>(new GameObject("MenuItems"));
		items.redStars = Particles("RedStars", camRig);
		var combo = Obj("ComboText", camRig, 0, 0.5f, 3);
		Rend(combo, 1);
		items.comboText = combo.AddComponent<TextMesh>();
		items.touchStickSlider = News<SliderBar>(2);
		// Only the second slider and the second energy bar are configured; entry 0 of each keeps
		// its defaults. The slider range 0.1..0.4 contains the 0.25 joystick size that NewGame
		// stores.
		items.touchStickSlider[1].minVal = 0.1f; items.touchStickSlider[1].maxVal = 0.4f;
		items.touchStickSlider[1].underSliderPos = new Vector4(0.3f, 0.6f, 0.4f, 0.06f);
		items.energyBar = News<EnergyBar>(2);
		items.energyBar[1].pos = new Vector4(0.35f, 0.05f, 0.3f, 0.04f);
		string[] signNames = { "signGo", "signHop", "signFlip", "signNearCrash", "signNice", "signGreat", "signReady", "signRun", "signJumpIn", "signJumpOut",
			"signDisqualified", "signLanded", "signCrash", "signNow", "signRocket", "signNitro", "signCritical", "signHigh", "signFar", "signWheelRide",
			"signHot", "signHotter", "signSuperHot", "signFast", "signPerfect", "signUnstoppable", "signSloppy" };
		items.redSignManager.redSigns = new Texture2D[signNames.Length];
		// 27 red sign textures loaded in list order, so sign i is signNames[i].
		for (int i = 0; i < signNames.Length; i++) items.redSignManager.redSigns[i] = Tex(signNames[i]);
		// Both sign managers get the same curves and a 1.5 curve time; only their screen positions
		// differ below.
		foreach (var r in new[] { items.redSignManager, items.s2 })
		{
			r.curve = Line(); r.curveScale = Flat(1); r.curveAngle = Flat(0); r.curveTime = 1.5f;
		}
		items.redSignManager.pos = new Vector4(0.4f, 0.35f, 0, 0);
		items.s2.pos = new Vector4(0.4f, 0.5f, 0, 0);
		items.pc.curveY = Line(); items.pc.curveScale = Flat(1.3f); items.pc.curveAngle = Flat(0);
		items.rocketButtonWhole = Ui("NitroButton", null);
		items.rocketFill = Ui("NitroFill", items.rocketButtonWhole).AddComponent<Image>();
		// Both actions sit on the same button object under different names. The lambdas read the
		// static cart field when they run, so cart needs to be set only by then, not at
		// registration.
		UiButtons.Register("NitroOn", items.rocketButtonWhole, () => cart.SetFuelTankNitro(true));
		UiButtons.Register("NitroOff", items.rocketButtonWhole, () => cart.SetFuelTankNitro(false));

		var shows = Add<AchievmentShowcase>(new GameObject("AchievmentShowcase"));
		shows.achievmentCompleteParticle = Particles("AchievementParticles", camRig);
		shows.numberDifference = Text("AchievementDifference", null, 0.5f, 0.4f);
		shows.TimeForEachAchievment = 2;
		shows.TimeBetweenAchievments = 0.3f;

		var info = Add<AdditionalInfo>(new GameObject("AdditionalInfo"));
		info.addIn = News<AdditionalInfoBox>(12);
		for (int i = 0; i < 12; i++)
		{
			var box = info.addIn[i];
			box.onOff = OnOff(3);
			box.sidewaysMove = Flat(0);
			// && binds before ||, so boxes 3..6 and 11 are left and boxes 7..10 are right; boxes
			// 0..2 are neither.
			box.left = i >= 3 && i <= 6 || i == 11;
			box.right = i >= 7 && i <= 10;
			// Boxes 0..2 are 0.2 squares in a row at x 0.05, 0.25 and 0.45. The others are 0.3 by
			// 0.1 at x 0.15 or 0.55, with y taken from i % 4: box 5 is at (0.15, 0.3) and box 7 at
			// (0.55, 0.7).
			box.winPos = i < 3 ? new Vector4(0.05f + i * 0.2f, 0.05f, 0.2f, 0.2f) : new Vector4(box.left ? 0.15f : 0.55f, 0.1f + (i % 4) * 0.2f, 0.3f, 0.1f);
			box.title = i < 3 ? "high score " + i : "shop hint " + i;
		}
		info.addIn[0].transparent = true;
		var hints = Add<AdditionalInfoManager>(new GameObject("AdditionalInfoManager"));
		hints.phasesReal = new[] { 3, 4, 8, 6, 5, 11, 7, 9, 10 };
		hints.showHints = true;

		var rewards = Add<DistanceRewards>(new GameObject("DistanceRewards"));
		rewards.secondWorldDistanceCounter = Obj("DistanceGoal", camRig, 0, 1.8f, 4).AddComponent<TextMesh>();
		// Seventeen distance thresholds ending at 1e9; each reward is 5 + 5 * i, so 25 gives 5,
		// and 1000, at index 10, gives 55.
		float[] goals = { 25, 50, 75, 100, 150, 200, 300, 400, 500, 750, 1000, 1500, 2000, 3000, 5000, 10000, 1e9f };
		rewards.lengthReward = new Vector2[goals.Length];
		for (int i = 0; i < goals.Length; i++) rewards.lengthReward[i] = new Vector2(goals[i], 5 + 5 * i);

		var numbers = Add<NumberParticleManager>(new GameObject("NumberParticleManager"));
		numbers.number = Obj("StuntNumber", camRig, 0, 1, 3).AddComponent<TextMesh>();
		var arrow = new GameObject("AnimGuiSlideArrow");
		arrow.AddComponent<GUITexture>().texture = Tex("slideArrow");
		Add<AnimGuiSlideArrow>(arrow);
		Obj("Multipier3DText", camRig, 1.5f, 1.8f, 4).AddComponent<TextMesh>();

		var tuts = Add<TutorialScreens>(new GameObject("TutorialScreens"));
		tuts.font3d = Font3D("TutorialText3D", camRig, 0, 0, 3);
		tuts.font3dSpaceUnit = 0.001f;
		tuts.tutText = Text("TutorialText", null, 0, 0);
		tuts.tutText.enabled = true;
		tuts.miniWindowPos = new[] { new Vector4(0.05f, 0.05f, 0.4f, 0.2f), new Vector4(0.55f, 0.05f, 0.4f, 0.2f) };
		// One offset per text table entry, 161 in all; the static field Texts is initialised by
		// the time it is read here.
		tuts.offsets = new Vector2[Texts.Length];
		tuts.textParams = News<TextEntranceParams>(1);
		tuts.textParams[0].enterTime = 3; tuts.textParams[0].leaveTime = 3; tuts.textParams[0].enterCurve = 10; tuts.textParams[0].leveCurve = 10;
		tuts.counter.max = 1; tuts.counter.speedIn = 3; tuts.counter.speedOut = 3; tuts.counter.enterCurve = 10; tuts.counter.leaveCurve = 10;
		tuts.freezeAfterTurningOn = 0.3f;
		Add<TutorialHardCode>(new GameObject("TutorialHardCode"));

		var grad = Add<GradientFadeScript>(new GameObject("gradientMain"));
		// Four reference points in front of camRig at heights 0, 0.5, 3 and -0.5.
		grad.pointA = Obj("GradientShown", camRig, 0, 0, 2);
		grad.pointB = Obj("GradientHalf", camRig, 0, 0.5f, 2);
		grad.pointC = Obj("GradientHidden", camRig, 0, 3, 2);
		grad.pointD = Obj("GradientLow", camRig, 0, -0.5f, 2);

		var end = Add<EasyFontSlideManage>(new GameObject("goodbyeEarnings2"));
		end.onOffCounter = OnOff(2);
		end.countersOperational = true;
		end.timeOfEachElement = 0.5f;
		end.offsetVector = new Vector3(0, -1, 0);
		string[] ends = { "length", "height", "hops", "flips", "earned", "finesse", "total" };
		string[] suffixes = { " m", " m", "", "", " $", "", " $" };
		end.fontObjs = News<EasyFontObj>(ends.Length);
		end.endSignPrefs = News<EndSignsPrefs>(ends.Length);
		for (int i = 0; i < ends.Length; i++)
		{
			// Seven result lines from y 1 downwards in steps of 0.3, the last at -0.8. Names and
			// suffixes pair by index, so "earned" shows " $" and "hops" shows none. Each line's
			// font object is stored in both lists.
			var t = Font3D("Goodbye " + ends[i], camRig, 0, 1 - i * 0.3f, 4);
			end.fontObjs[i].name = ends[i];
			end.fontObjs[i].fontArrObject = t.gameObject;
			end.endSignPrefs[i].name = ends[i];
			end.endSignPrefs[i].suffix = suffixes[i];
			end.endSignPrefs[i].fontArr = t;
		}
	}

	static void GameMenu(GameMenu gm)
	{
		gm.shopp = scriptContainer;
		gm.secondCamWorld = Obj("SecondCamWorld", world, 0, 0, -60);
		gm.counterX = Obj("CounterX", camRig, -1, 1, 3);
		gm.counterY = Obj("CounterY", camRig, 1, 1, 3);
		gm.farbe = Obj("MenuColour", camRig, 0, 0, 3);
		gm.guiSignParent = Obj("GuiSignParent", camRig);
		gm.buttonSize = new Vector4(0.3f, 0.1f, 0, 0);
		gm.centreOffsetArr = new[] { new Vector2(0.2f, 0.2f) };
		gm.fontArr = new Font[5];
		// Five fonts created by name only.
		for (int i = 0; i < 5; i++) gm.fontArr[i] = new Font { name = "menuFont" + i };
		gm.colorizeSpeed = 1;
		gm.arbitralMenuSignTimerSpeed = 2;
		// Each page is a string list whose first entry is its title. The title becomes the
		// container name and also stays as item 0 of menuItems, so page 0 has seven entries after
		// its title, and pages 7 and 8 have only a title.
		string[][] pages =
		{
			new[] { "MENU", "Resume", "Restart", "Leaderboards", "Achievements", "Progress", "Quit", "Settings" },
			new[] { "RESTART?", "Yes", "No" },
			new[] { "QUIT?", "Yes", "No" },
			new[] { "QUIT?", "Yes", "Quit" },
			new[] { "SETTINGS", "Graphics", "Controls", " ", "Back" },
			new[] { "GRAPHICS", "Shadows on/off", " ", " ", "Back" },
			new[] { "CONTROLS", "Delete save", "Touch stick", " ", "Back" },
			new[] { "MENU" },
			new[] { "PROGRESS" },
			new[] { "TOUCH STICK", "Touch Stick OFF", "Back" },
		};
		gm.inGameMenuItems = News<MenuContainer>(pages.Length);
		for (int i = 0; i < pages.Length; i++)
		{
			gm.inGameMenuItems[i].name = pages[i][0];
			gm.inGameMenuItems[i].menuItems = pages[i];
			gm.inGameMenuItems[i].sizeMult = 1;
		}
	}

	static void Menus()
	{
		var rate = Add<RateGameManager>(new GameObject("RateGameManager"));
		rate.windowEnabler = Window("RateWindow", AnimationDirection.down);
		// The Rate and Later buttons are children of the rate window and call the manager built
		// just above.
		UiButtons.Register("Rate", Ui("RateButton", rate.windowEnabler.gameObject), () => rate.Rate());
		UiButtons.Register("Later", Ui("LaterButton", rate.windowEnabler.gameObject), () => rate.Later());

		var ads = new GameObject("AdDisplayManager");
		Add<AdDisplayManager>(ads);
		var adWatcher = Add<AdWatcherMultiplier>(ads);
		// Linear curves over 0..10: the ad wait grows from 30 to 330 and the cash multiplier from
		// 1 to 2, so at 5 they give 180 and 1.5.
		adWatcher.secondsTillNextAdCurve = AnimationCurve.Linear(0, 30, 10, 330);
		adWatcher.CashMultiplierCurve = AnimationCurve.Linear(0, 1, 10, 2);
		adWatcher.multiplierWindowShower = Window("AdMultiplierWindow", AnimationDirection.up);
		adWatcher.multiplierTxt = Ui("AdMultiplier", adWatcher.multiplierWindowShower.gameObject).AddComponent<Text>();
		adWatcher.AdsWatched = Ui("AdsWatched", adWatcher.multiplierWindowShower.gameObject).AddComponent<Text>();

		var cloud = Add<GoogleCloudSaveScript>(new GameObject("GoogleCloudSave"));
		var toggle = Ui("CloudSaveButton", null);
		// One object carries both the Button and its Text.
		cloud.enableAndDisableButton = toggle.AddComponent<Button>();
		cloud.buttonText = toggle.AddComponent<Text>();
		cloud.cloudImage1 = Ui("CloudIcon", null).AddComponent<Image>();
		cloud.cloudImage2 = Ui("CloudIconTick", cloud.cloudImage1.gameObject).AddComponent<Image>();
		cloud.colors = new[] { Color.white, Color.green, Color.red };
		cloud.onOff = OnOff(2);
		// Three action names are registered on the same toggle object, each calling a different
		// method of the cloud script.
		UiButtons.Register("CloudSave", toggle, () => cloud.ToggleCloudSaveOnOff());
		UiButtons.Register("CloudSignIn", toggle, () => cloud.SignIn());
		UiButtons.Register("CloudSaveNow", toggle, () => cloud.Save());

		var rotation = Add<ButtonRotationManager>(new GameObject("ButtonRotationManager"));
		rotation.acceleration = 4;
		rotation.deceleration = 1.1f;
		var left = Ui("RotateLeftButton", null);
		var right = Ui("RotateRightButton", null);
		rotation.buttonControlsAnimators = new[] { left.AddComponent<Animator>(), right.AddComponent<Animator>() };
		// the animators' "show" trigger slides the buttons in, "hide" out
		System.Func<bool> shown = () => rotation.buttonControlsAnimators[0].triggers.Contains(Animator.StringToHash("show"));
		// All four registrations share this predicate, and it checks only the left button's
		// animator, so the right buttons follow the left one's state.
		UiButtons.Register("RotateLeft", left, () => rotation.LeftPressed(), shown);
		UiButtons.Register("RotateLeftUp", left, () => rotation.LeftUnPressed(), shown);
		UiButtons.Register("RotateRight", right, () => rotation.RightPressed(), shown);
		UiButtons.Register("RotateRightUp", right, () => rotation.RightUnPressed(), shown);
	}
}
