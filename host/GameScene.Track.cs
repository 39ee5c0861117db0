/*
 * Lays out the track geometry, the trigger markers, the terrain chunks, the cameras, the character
 * with its shadows, and the cart itself. Ground, Marker, Feeler and Chunks are small builders that
 * size and place boxes from a few numbers. Track uses them to place pieces along -z, each with its
 * top height given directly. CartContainer comes last: it reads objects made by Track, Hero,
 * Cameras and the managers, by field or by name, then calls GameMenu and Wire. The layer constants
 * serve both the objects placed here and the cart's raycast mask.
 */
using UnityEngine;

// The track (forward is -z): run-up ground with the start markers, the ride down a few steps, the take-off
// table, the landing ground far below; the trigger markers in the order the cart meets them; the cameras.
public static partial class GameScene
{
	/// <summary>
	/// Unity layer numbers: 2 is the built-in Ignore Raycast layer and 5 the built-in UI layer.
	/// </summary>
	const int CartLayer = 8, IgnoreRaycast = 2, UiLayer = 5;
	static GameObject world, rampParent, distanceMarker, markerMeasure, heroContainer, girl;
	static Projector characterShadow;

	static void Track()
	{
		world = new GameObject("backround");
		// The run-up ground spans z -5..110 with its top at 0; the cart and the start markers
		// stand on it.
		Ground("RunUpGround", -5, 110, 0);
		// Five steps, each 8 long and one unit lower than the last: step 1 covers -13..-5 at top
		// -1, and step 5 covers -45..-37 at top -5.
		for (int i = 1; i <= 5; i++) Ground("RampStep" + i, -5 - 8 * i, -5 - 8 * (i - 1), -i);
		Ground("TakeOffTable", -60, -45, -6);
		// Four thin slabs that all start at -60, each shorter and higher than the last: lip 0
		// covers -60..-59.5 at -5.92, and lip 3 covers -60..-59.875 at -5.68, forming a rising
		// edge at the table's far end.
		for (int i = 0; i < 4; i++) Ground("TakeOffLip" + i, -60, -59.5f - 0.125f * i, -5.92f + 0.08f * i);
		// The landing ground starts where the table ends and lies 30 below the run-up ground.
		Ground("LandingGround", -3000, -60, -30);

		// Twelve start markers 8 apart, from z 10 to 98; "000" pads the number, as in
		// Marker-Start-007.
		for (int n = 1; n <= 12; n++) Obj("Marker-Start-" + n.ToString("000"), world, 0, 0.3f, 10 + 8 * (n - 1));
		rampParent = Obj("Ramp", world);
		// Marker takes z before y, the reverse of the order Obj uses.
		Marker("Marker-SwipeDisable", 6, 0);
		Marker("Marker-JumpInEnabled", 3, 0);
		Marker("Marker-JumpInNow", -20, -2);
		Marker("Marker-JumpOutEnabled", -45, -5);
		// JUMP and RocketON keep the Marker box but replace its size; RocketON at y -12 with
		// height 30 spans y -27..3.
		Marker("Marker-JUMP", -61, -5).size = new Vector3(20, 12, 0.2f);
		Marker("Marker-RocketON", -63, -12).size = new Vector3(20, 30, 1);
		// Both objects sit at the table's far end, z -60, at y -6, the table top.
		markerMeasure = Obj("MarkerMeasure", world, 0, -6, -60);
		distanceMarker = Obj("DistanceMarker", world, 0, -6, -60);

		var tp = Add<TerrainProgression>(new GameObject("TerrainProgression"));
		tp.first.swapChunkIndex = new[] { 0, 1, 1, 1 };
		tp.first.chunkC = Chunks("NearChunk", 4, 80);
		tp.second.swapChunkIndex = new[] { 0, 2 };
		// Near chunks are 80 apart and far chunks 180 apart, as placed by Chunks.
		tp.second.chunkC = Chunks("FarChunk", 2, 180);
	}

	static void Ground(string name, float zFrom, float zTo, float top)
	{
		// The box is centred at top - 5 with height 10, so its upper face lies exactly at top. For
		// example, TakeOffTable gets centre z -52.5, length 15 and centre y -11.
		var go = Obj(name, world, 0, top - 5, (zFrom + zTo) / 2);
		go.tag = "Ground";
		Box(go, new Vector3(20, 10, zTo - zFrom), false);
		Rend(go, 1);
	}

	static BoxCollider Marker(string name, float z, float y)
	{
		var m = Obj(name, rampParent, 0, y, z);
		// On the Ignore Raycast layer, which the cart's layerMaskCartIgnore leaves out, so cart
		// raycasts pass through the markers.
		m.layer = IgnoreRaycast;
		// A trigger box 20 wide and 12 high, returned so that callers can resize it.
		return Box(m, new Vector3(20, 12, 1), true);
	}

	static SwapChunkContainer[] Chunks(string name, int n, float length)
	{
		var c = News<SwapChunkContainer>(n);
		for (int i = 0; i < n; i++)
		{
			// Each chunk index gets a left and a right copy 60 apart on x, 30 below the track,
			// placed i * length further along -z; NearChunk 3, for example, sits at z -240.
			c[i].chunkC1.chunk = Obj(name + i + "a", world, -30, -30, -i * length);
			c[i].chunkC2.chunk = Obj(name + i + "b", world, 30, -30, -i * length);
			Rend(c[i].chunkC1.chunk, 1);
			Rend(c[i].chunkC2.chunk, 1);
		}
		return c;
	}

	static GameObject ShopCamera(string name, GameObject parent, float x, float y, float z)
	{
		var go = Obj(name, parent, x, y, z);
		// Pitch 10 and yaw -90, so every shop camera faces -x, towards the track at x 0, from the
		// positive side.
		go.transform.rotation = Quaternion.Euler(10, -90, 0);
		return go;
	}

	static void Cameras()
	{
		// camRig at (10, 2, 12) is the rig that the sound sources, counters and signs hang from;
		// mainCam is its child.
		camRig = Obj("DummyCamera", null, 10, 2, 12);
		mainCam = Obj("MainCamera_cam", camRig);
		mainCam.tag = "MainCamera";
		mainCam.AddComponent<Camera>();
		Add<CameraMicroMoves>(mainCam);

		ShopCamera("ShopCamera", null, 6, 1.5f, 12);
		// Cameras 2..9 step 0.2 along x and 0.2 back along z: camera 2 is at (5.4, 1.5, 11.6) and
		// camera 9 at (6.8, 1.5, 10.2).
		for (int i = 2; i <= 9; i++) ShopCamera("ShopCamera" + i, null, 5 + i * 0.2f, 1.5f, 12 - i * 0.2f);
		// Cameras parented to cartGo move with the cart; the others stay where they are placed.
		ShopCamera("ShopCamera10Downhill", cartGo, 8, 2.5f, 4);
		Add<MagnitudeCam>(ShopCamera("ShopCamera11side", null, 12, 2, 12));
		ShopCamera("ShopCamera12final", cartGo, 10, 2, 0);
		ShopCamera("ShopCamera13landed", cartGo, 9, 3, 2);
		ShopCamera("ShopCamera14enter", null, 14, 3, 14);
		ShopCamera("ShopCamera15farAway", null, 40, 15, 0);
		var crash = ShopCamera("ShopCamera16Crash", cartGo, 12, 5, 3).AddComponent<Camera>();
		// Only the crash camera gets its own Camera component, and it starts disabled.
		crash.enabled = false;
		crash.fieldOfView = 50;

		var ui = Add<ReusableUI>(new GameObject("ReusableUI"));
		var uiCam = Obj("UiCamera", ui.gameObject, 0, 1000, 0);
		// Rotated to look straight down from y 1000 onto the UI plane 10 units below it.
		uiCam.transform.rotation = Quaternion.Euler(90, 0, 0);
		ui.uiCam = uiCam.AddComponent<Camera>();
		ui.uiCam.enabled = false;
		var plane = Obj("UiPlane", ui.gameObject, 0, 990, 0);
		plane.layer = UiLayer;
		// A 2000 by 2000 trigger on the UI layer, the only layer that lm lets rays hit.
		Box(plane, new Vector3(2000, 0.1f, 2000), true);
		// 1 << 5 = 32, a mask with only the UI layer bit set.
		ui.lm = 1 << UiLayer;
		ui.UpperLeft = Obj("UpperLeft", ui.gameObject);
		ui.UpperRight = Obj("UpperRight", ui.gameObject);
		ui.LowerLeft = Obj("LowerLeft", ui.gameObject);
		ui.LowerRight = Obj("LowerRight", ui.gameObject);
	}

	static void Hero()
	{
		heroContainer = Obj("HeroContainer", null, 0, 0.3f, 12);
		girl = Obj("girl03", heroContainer);
		Add<CharAnim>(girl);
		Anim(girl, "JumpIn,JumpOut,fallBack,fallBack2,stuntAstart,stuntAend,stuntAstuntBstart,stuntAstuntBend,stuntAstuntCstart,stuntAstuntCend,stuntAstuntDstart,stuntAstuntDend",
			"startTaunt,standWait,walk,run1,run3,Ride,fly,endHappy,stuntA,stuntAstuntB,stuntAstuntC,stuntAstuntD");

		var shadow = Obj("CharacterShadow", null, 0, 2, 12);
		characterShadow = shadow.AddComponent<Projector>();
		// The projector is kept in characterShadow, and its WanderingShadow targets the
		// character's transform.
		Add<WanderingShadow>(shadow).target = girl.transform;
		// CartContainer finds these two shadows by name, so Hero must run before it.
		Obj("ShadowBeforeJump", null, 0, 2, 12).AddComponent<Projector>();
		Obj("ShadowAfterJump", null, 0, 2, 12).AddComponent<Projector>();
	}

	static CollisionScript Feeler(string name, float y, float z, float size, float height)
	{
		// A child of cartGo on CartLayer, which the cart's ray mask excludes, with a trigger box
		// of size by height by size; the returned CollisionScript lets callers set its flags.
		var go = Obj(name, cartGo, 0, y, z);
		go.layer = CartLayer;
		Box(go, new Vector3(size, height, size), true);
		return Add<CollisionScript>(go);
	}

	// The cart is built last so that every other script has woken and started before CartBehav.
	static void CartContainer()
	{
		// Placed at z 10 and y 0.3, the same spot as Marker-Start-001.
		cartGo.transform.position = new Vector3(0, 0.3f, 10);
		cartGo.layer = CartLayer;
		cartGo.AddComponent<Rigidbody>();
		Box(cartGo, new Vector3(1, 0.6f, 2), false);
		var rotator = Obj("Rotator", cartGo);
		// Wheels sit 0.3 below the cart centre, 0.8 ahead and 0.8 behind. The near-crash feelers
		// sit 0.3 above at ±1.3, just outside the 2-long cart box, and the death feeler sits 1.2
		// above the centre.
		Feeler("WheelFront", -0.3f, -0.8f, 0.3f, 0.3f).wheel = true;
		Feeler("WheelBack", -0.3f, 0.8f, 0.3f, 0.3f).wheel = true;
		Feeler("NearCrash1", 0.3f, -1.3f, 0.4f, 0.4f);
		Feeler("NearCrash2", 0.3f, 1.3f, 0.4f, 0.4f);
		var death = Feeler("DeathCollider", 1.2f, 0, 0.4f, 0.4f);
		death.crash = true;
		Add<RotationDetector>(new GameObject("RotationDetector"));

		var link = Obj("CartContainerLink", null, 0, 0.3f, 10);
		Rend(link, 1);
		// The link starts at the cart's position, and its LinkConstrait targets the rotator child.
		Add<LinkConstrait>(link).target = rotator.transform;

		cart = Add<CartBehav>(cartGo);
		cart.rotatorro = rotator;
		cart.linkCart = link;
		cart.DeathCollider = death.gameObject;
		cart.heroContainer = heroContainer;
		cart.moneyPolicy = Asset<MoneyPolicyAsset>("Money Policy Asset");
		cart.multipliers = Asset<MultipliersAsset>("Cart Behav Multipliers");
		cart.dom.rampParent = rampParent;
		cart.dom.markerBounds = 1.5f;
		cart.markerMeasure = markerMeasure;
		// Clears bits 8, 5 and 2: ~(256 | 32 | 4) = ~292, so cart raycasts skip the cart's own
		// colliders, the UI plane and the markers.
		cart.layerMaskCartIgnore = ~((1 << CartLayer) | (1 << UiLayer) | (1 << IgnoreRaycast));
		cart.scripter = scriptContainer;
		cart.dummyCamera = camRig;
		cart.realCamera = mainCam.GetComponent<Camera>();
		cart.skyCylinder = Obj("SkyCylinder", world, 0, 0, 0);
		cart.cartAnimController = Obj("CartAnimation", cartGo);
		Anim(cart.cartAnimController, "", "idle");
		cart.frictionFireObject = Obj("FrictionFire", cartGo, 0, -0.3f, 0);
		Rend(cart.frictionFireObject, 1);
		cart.jumpingBarContainer = Obj("JumpingBarContainer", mainCam, 0, -1, 3);
		Anim(cart.jumpingBarContainer, "enter,hit srong,hit medium,hit weak,fade down", "");
		cart.jumpingBar = Obj("JumpingBar", cart.jumpingBarContainer);
		Rend(cart.jumpingBar, 2).enabled = false;
		cart.barTexture = new[] { Tex("jumpBar"), Tex("jumpBarRed") };
		cart.goodBarHit = Particles("GoodBarHit", cartGo);
		cart.upForceParticle = Particles("UpForceParticles", cartGo);
		cart.dustball = Particles("CrashDust", cartGo);
		cart.flyStar = Particles("FlyStars", cartGo);
		cart.pollen = Particles("Pollen", world);
		cart.NCrash.frontWheel = Particles("FrontWheelSparks", cartGo);
		cart.NCrash.frontWheelLow = Particles("FrontWheelDust", cartGo);
		cart.NCrash.backWheel = Particles("BackWheelSparks", cartGo);
		cart.NCrash.backWheelLow = Particles("BackWheelDust", cartGo);
		cart.NCrash.mediumDustCloud = Particles("MediumDustCloud", cartGo);
		cart.NCrash.bigDustCloud = Particles("BigDustCloud", cartGo);
		cart.NCrash.tresholdMagnitude = 15; cart.NCrash.tresholdMagnitudeLow = 4;
		cart.NCrash.tresholdDustCloud = 3; cart.NCrash.tresholdBigDustCloud = 8;
		cart.NCrash.minWheels = 0.5f; cart.NCrash.minCrash = 0.2f;
		cart.wheels = new PhysicMaterial { name = "wheels" };
		cart.WheelStartParams = new Vector3(0.6f, 0.6f, 0.2f);
		cart.characterShadow = characterShadow;
		// Find by name needs Hero to have created these two objects.
		cart.shadowBeforeJump = Find("ShadowBeforeJump").GetComponent<Projector>();
		cart.shadowAfterJump = Find("ShadowAfterJump").GetComponent<Projector>();
		cart.testTex = Text("DebugText", null, 0, 0);
		// the jump bars fill towards the best moment to tap and empty again before the marker that jumps on its own
		var bar = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.75f, 1), new Keyframe(1, 0));
		// One curve object is shared by all six bars, so a change to one bar's keys changes all of
		// them.
		cart.JC.A = bar; cart.JC.B = bar; cart.JC.C = bar; cart.JC.D = bar; cart.JC.E = bar; cart.JC.F = bar;
		cart.tutorialTimers = new float[6];
		cart.touchDown.maxTouch = 1; cart.touchDown.speed = 1;
		cart.boosterRatio.speed = 0.1f; cart.boosterRatio.fuelPenaltyForPickup = new Vector3(0.1f, 0.2f, 0.3f);
		cart.upForceMultiplier = 1;
		cart.addBackTorqueMax = 0.1f;
		cart.colorize.Background = new[] { Obj("Sky", world), Obj("Mountains", world) };
		// Looked up by the names Ground gave them, so Track must run first.
		cart.colorize.Ground = new[] { Find("RunUpGround"), Find("LandingGround") };
		cart.colorize.Cart = new[] { cartGo, link, girl, rotator, cart.frictionFireObject };
		// GameMenu fills the cart's menu before Wire links the managers to the finished cart.
		GameMenu(cart.gameMenu);
		cart.goodbyeMenu.okButton = Tex("okButton");
		cart.goodbyeMenu.fadeOutTime = 2; cart.goodbyeMenu.counterTime = 2;
		Wire();
	}
}
