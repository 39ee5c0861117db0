/*
 * Creates the audio objects, the hub's per-element models and the gameplay managers, fills their
 * tuning fields with fixed values, and then links the game manager to them. Sounds and Managers
 * hang objects under camRig, cartGo and mainCam, so those must already be set when they run. Wire
 * looks objects up by name, so it works only after everything it finds has been created, and it
 * needs cart to be set. Several arrays sized here line up with tables elsewhere: the hub models
 * use the 95 element numbers, and the achievement and event lists follow the text table positions.
 */
using UnityEngine;

// Sound objects, the cart-element models of the hub, input, steering, stunts, events and the managers.
public static partial class GameScene
{
	static AudioSource Source(GameObject go) { return go.AddComponent<AudioSource>(); }

	static void Sounds()
	{
		var sm = Add<SoundManager>(new GameObject("SoundManager"));
		// Six named sources are children of camRig and move with it; their components are created
		// but not kept in any field.
		foreach (var n in new[] { "SoundLoop", "SoundSingle", "SoundSingle2", "SoundRamp", "SoundWheels", "SoundCart" }) Source(Obj(n, camRig));
		sm.sourceUI = Source(Obj("SoundUI", sm.gameObject));
		sm.sourceCoins = Source(Obj("SoundCoins", sm.gameObject));
		string[] random = { "steps ramp 1", "steps ramp 2", "steps ramp 3", "steps ramp 4", "steps ramp 5", "steps ramp 6", "crash", "bounce", "shake",
			"steps ramp 10", "steps ramp 11", "steps ramp 12", "steps" };
		sm.raSound = News<RandomSound>(random.Length);
		// Each title gets two clips named by appending " a" and " b", so "crash" loads "crash a"
		// and "crash b".
		for (int i = 0; i < random.Length; i++) { sm.raSound[i].title = random[i]; sm.raSound[i].sounds = new[] { Clip(random[i] + " a"), Clip(random[i] + " b") }; }
		sm.soundsUI = new[] { Clip("achievement"), Clip("menu open"), Clip("menu close"), Clip("coin") };
		sm.soundLoops = News<SoundLoop>(1);
		sm.soundLoops[0].title = "wind"; sm.soundLoops[0].loop = Clip("wind loop"); sm.soundLoops[0].attackTime = 1; sm.soundLoops[0].leaveTime = 1;
		sm.fruitlyLoops = new[] { Clip("ramp loop"), Clip("wheels loop"), Clip("cart loop") };
		sm.magMutator = Line(); sm.magToVolumeSpan = 30;
		sm.pitchMutator = AnimationCurve.Linear(0, 0.8f, 1, 1.5f); sm.pitchToVolumeSpan = 30;
		sm.rawTouchChaseSpeed = 2; sm.oldYposChaseSpeed = 2;

		var music = Add<MusicEngine>(new GameObject("MusicEngine"));
		music.actionSource = Source(music.gameObject);
		music.airSource = Source(music.gameObject);
		music.airSource2 = Source(music.gameObject);
		music.actionLoops = new AudioClip[7];
		// All seven slots are filled first and then slots 4 and 5 are replaced, so the loop must
		// stay before the two overrides.
		for (int i = 0; i < 7; i++) music.actionLoops[i] = new AudioClip("action music " + i, 4);
		music.actionLoops[4] = new AudioClip("action kick", 1);
		music.actionLoops[5] = new AudioClip("air lead-in", 2);
		music.airLoops = new[] { new AudioClip("air music 0", 4), new AudioClip("air music 1", 4) };
		music.action = true;
		music.masterVolume = 1; music.userVolume = 1; music.menuVolume = 1; music.acitonVolume = 1; music.airVolume = 1;
		music.fadeToAirTime = 1; music.fadeOutAirTime = 1; music.crossfadeFireTime = 4;

		hubGo = new GameObject("Hub");
		var hub = Add<HubScript>(hubGo);
		hub.elements = new GameObject[95];
		// Index 0 stays null, so model i matches element number i from Elements, 1..94.
		for (int i = 1; i < 95; i++) hub.elements[i] = Obj("Element " + i, cartGo);
		hub.fire = new GameObject[25];
		// Fire objects exist only for index 0 and 13..24, the Rocket group's element numbers;
		// indices 1..12 stay null.
		for (int i = 0; i < 25; i++) if (i == 0 || i >= 13) hub.fire[i] = Obj("Rocket fire " + i, cartGo, 0, 0, 1.2f);
		hub.shines = new ParticleSystem[79];
		// Only slot 78 of the 79 gets a particle system; the rest stay null.
		hub.shines[78] = Particles("Boot shine", cartGo);
		hub.materials = new[] { Mat("world colours"), Mat("cart colours") };
	}

	static void Managers()
	{
		Add<InputManager>(new GameObject("InputManager")).doubleTapTime = 0.3f;

		var swipe = Add<Swiping>(new GameObject("SwipeContainer"));
		swipe.showHelperBox = false;
		swipe.touchStickUnderlying = Tex("touchStickBase"); swipe.touchStick = Tex("touchStick"); swipe.touchStick2 = Tex("touchStick2"); swipe.touchStick3 = Tex("touchStick3");
		swipe.image = Tex("swipeMarker");
		swipe.followUpSpeed = 5; swipe.maxMagnitude = 200; swipe.markerSize = new Vector2(0.05f, 0.05f);
		swipe.rotspec.rotFollowSpeed = 5; swipe.rotspec.maxNormalized = 90;

		var turn = Add<TurnGesture>(new GameObject("TurnGesture"));
		turn.touches = News<TurnTouch>(5);
		turn.speed = 10; turn.turnSpeed = 5; turn.distacneMemorySpeed = 1; turn.speedOfTurningChaseSpeed = 5;
		turn.turningTreshold = 10; turn.turnSensitivity = 0.05f;

		var stunts = Add<StuntManager>(new GameObject("StuntManager"));
		stunts.character = girl;
		stunts.wheelDistanceDivider = 100;
		stunts.oldInterval = 0.5f;
		stunts.stuntSpeeds = News<StuntSpeeds>(22);
		// All 22 stunt speeds share the same cooldown and speeds; only their names differ.
		for (int i = 0; i < 22; i++) { var s = stunts.stuntSpeeds[i]; s.name = "stunt move " + i; s.cooldown = 0.4f; s.animSpeed = 1; s.constantSpeed = 1; }
		stunts.pointsForStuntsOnce = new Vector3[15];
		stunts.pointsForStuntsConstant = new float[15];
		stunts.AreodynamicFlatForStuntsConstant = new float[15];
		stunts.multiplierForStuntsOnce = new Vector3[15];
		stunts.stuntTimes = new float[15];
		for (int i = 0; i < 15; i++)
		{
			// Scores grow with the stunt index; stunt 3, for example, gives (25, 50, 100). Stunt
			// 14 is overwritten after the loop.
			stunts.pointsForStuntsOnce[i] = new Vector3(10 + 5 * i, 20 + 10 * i, 40 + 20 * i);
			stunts.pointsForStuntsConstant[i] = 5 + i;
			// Even stunts get +0.5 and odd ones -0.5. Stunt 0 is reset to 0 below, so both resets
			// must follow the loop.
			stunts.AreodynamicFlatForStuntsConstant[i] = i % 2 == 0 ? 0.5f : -0.5f;
		}
		stunts.pointsForStuntsOnce[14] = new Vector3(50, 0.5f, 0);
		stunts.AreodynamicFlatForStuntsConstant[0] = 0;
		stunts.multiplierRise = News<NamedValue>(7);
		float[] rise = { 0.5f, 0.3f, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f };
		float[] rise2 = { 20, 10, 5, 0, 0, 0, 0 };
		// Pairs the two arrays by index: entry 0 has score 0.5 and score2 20, and entries 3..6
		// have score2 0.
		for (int i = 0; i < 7; i++) { stunts.multiplierRise[i].score = rise[i]; stunts.multiplierRise[i].score2 = rise2[i]; }
		var hot = stunts.stuntSuperHot;
		hot.superhotAdd = new Vector2[15];
		for (int i = 0; i < 15; i++) hot.superhotAdd[i] = new Vector2(20, 10);
		hot.hotSigns = News<SuperHotSigns>(4);
		float[] hotness = { 150, 100, 60, 30 };
		int[] hotSign = { 25, 22, 21, 20 };
		// Signs run from hottest to coolest: sign 0 needs 150 and has multiplier 4, while sign 3
		// needs 30 and has multiplier 1.
		for (int i = 0; i < 4; i++) { hot.hotSigns[i].title = "hot " + i; hot.hotSigns[i].requiredHotness = hotness[i]; hot.hotSigns[i].signNumber = hotSign[i]; hot.hotSigns[i].multiplier = 4 - i; }
		hot.wheelSign.multiplier = 1; hot.wheelSign.pow = 1; hot.wheelSign.constMul = 10;
		hot.NearCrashSign.multiplier = 1; hot.NearCrashSign.pow = 1; hot.NearCrashSign.constMul = 20;
		hot.acrobaticColldownMult = 1;
		hot.nullifyTime = 1.5f;
		stunts.stuntMemo.amount = 3;
		stunts.stuntMemo.excluded = new[] { 0 };

		var drag = Add<DragStunts>(new GameObject("DragStunts"));
		drag.mainButton = Obj("DragPiece", drag.gameObject);
		Anim(drag.mainButton, "break", "idle");
		drag.slot = Obj("DragSlot", drag.gameObject);
		drag.timer = Obj("DragTimer", drag.gameObject);
		Rend(drag.timer, 1);
		drag.rotator = Obj("DragRotator", drag.gameObject);
		drag.slotText = Obj("DragSlotText", drag.gameObject).AddComponent<TextMesh>();
		drag.mainMaterial = Mat("drag piece");
		drag.textures = new[] { Tex("dragPuzzle") };
		drag.fadeIn = Line(); drag.fadeOut = Line();
		drag.puzzleItems = News<PuzzleItem>(1);
		// Three slots on one horizontal line at x 0.3, 0.5 and 0.7, inside the 1 by 1 allowedArea
		// set below.
		drag.puzzleItems[0].slots = new[] { new Vector2(0.3f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.7f, 0.5f) };
		drag.puzzleItems[0].time = 4;
		drag.allowedArea = new Vector2(1, 1); drag.snapArea = 0.08f; drag.touchBounds = 0.2f; drag.level = 3; drag.timerMaxTime = 1;

		var gmGo = new GameObject("GameManager");
		// GameManager, PhysicsPauseSystem and UIManager share one object, and Wire reads the
		// latter two through GetComponent on it.
		Add<GameManager>(gmGo);
		Add<PhysicsPauseSystem>(gmGo);
		var ui = Add<UIManager>(gmGo);
		ui.UIBatchEntries = News<UIBatchEntry>(1);
		ui.UIBatchEntries[0].name = "shop";
		ui.UIBatchEntries[0].animators = new[] { Ui("ShopPanel", null).AddComponent<Animator>() };
		// Hung under mainCam, so Cameras must have run first; Wire finds this object by the name
		// BarParent.
		var bar = Add<BarParentScript>(Obj("BarParent", mainCam, 0, -1, 3));
		bar.barParentMaterial = Mat("jump bar frame");
		bar.timedTexture = Tex("timedBar"); bar.swipeTexture = Tex("swipeBar");
		bar.SwipeScale = bar.TimedScale = new Vector3(1, 1, 1);

		var sdk = Add<SDKManager>(new GameObject("SDKManager"));
		string[] achievementNames = { "Flips", "Stunts", "Near crashes", "Runs", "Air time", "Combos", "Hops", "Wheel rides", "Clean landings", "Nitro",
			"Critical jumps", "Height", "Spender", "Perfect run", "Heat", "Length" };
		sdk.achievements = new SDKManager.Achievement[achievementNames.Length];
		for (int i = 0; i < achievementNames.Length; i++)
			sdk.achievements[i] = new SDKManager.Achievement { name = achievementNames[i], iOS_id = "ios." + i, android_id = "achievement_" + i };
		sdk.leaderboard = new[] { new SDKManager.Leaderboard { name = "High score", iOS_id = "ios.highscore", android_id = "leaderboard_highscore" } };

		var events = Add<EventMenuManager>(new GameObject("EventMenuManager"));
		var panel = events.gui3DPanelHolder;
		panel.timeOffset = 0.1f;
		panel.binaryChoice = true;
		panel.objectInfo = News<Gui3DObjectInfo>(2);
		for (int i = 0; i < 2; i++)
		{
			panel.objectInfo[i].onOffCounter = OnOff(3);
			// Two planes stacked down the screen: plane 0 at y 2.2 and plane 1 at 1.4, both with
			// the same offset.
			panel.objectInfo[i].plane3d = Obj("EventPlane" + i, null, 5, 2.2f - 0.8f * i, 10);
			panel.objectInfo[i].offset = new Vector3(0, 10, 0);
		}
		panel.texts = new EasyFontTextMesh[6];
		// Texts 0..2 go on plane 1 and texts 3..5 on plane 0, each placed at y -0.2 * i, so text 5
		// sits at -1 on its plane.
		for (int i = 0; i < 6; i++) panel.texts[i] = Font3D("EventText" + i, panel.objectInfo[i < 3 ? 1 : 0].plane3d, 0, -0.2f * i, 0);
		ButtonEnum[] kinds = { ButtonEnum.Activate, ButtonEnum.ActivateFree, ButtonEnum.Skip };
		string[] buttonNames = { "EventActivate", "EventActivateFree", "EventSkip" };
		panel.buttonArray = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The three buttons sit on plane 1 at z -1, 0 and 1, in the same order as kinds and
			// buttonNames.
			var b = Obj(buttonNames[i], panel.objectInfo[1].plane3d, 0, 0, i - 1);
			Box(b, new Vector3(0.1f, 0.3f, 0.8f), true);
			Add<ButtonScript>(b).thisButtonEnum = kinds[i];
			panel.buttonArray[i] = b;
		}
		events.eventHolder.events = News<EventManagerEvent>(2);
		// Event 0 uses text entries 136..138 and event 1 uses 139..141, the event texts MakeTexts
		// fills.
		for (int i = 0; i < 2; i++) { var e = events.eventHolder.events[i]; e.eventNameloc = 136 + 3 * i; e.eventSubtitleloc = 137 + 3 * i; e.eventHintloc = 138 + 3 * i; }
	}

	// The managers that hold references to the cart get them once it exists.
	static void Wire()
	{
		// Every Find here works by object name, so each named object must exist when Wire runs;
		// CartContainer calls it last, after cart is set.
		var gm = Find("GameManager");
		var manager = gm.GetComponent<GameManager>();
		manager.cartBehav = cart;
		manager.save = Find("Save").GetComponent<Save>();
		manager.stuntManager = Find("StuntManager").GetComponent<StuntManager>();
		manager.shop = scriptContainer.GetComponent<Shop>();
		manager.eventMenuManager = Find("EventMenuManager").GetComponent<EventMenuManager>();
		manager.localizationText = Find("LocalizationText").GetComponent<LocalizationText>();
		manager.buttonRotationManager = Find("ButtonRotationManager").GetComponent<ButtonRotationManager>();
		manager.barParentScript = Find("BarParent").GetComponent<BarParentScript>();
		manager.uiManager = gm.GetComponent<UIManager>();
		// Registers the cart's Rigidbody, added in CartContainer, with the pause system on the
		// same object as the game manager.
		gm.GetComponent<PhysicsPauseSystem>().rigidbodies.Add(cartGo.GetComponent<Rigidbody>());
		manager.eventMenuManager.gui3DPanelHolder.cart = cart;
	}
}
