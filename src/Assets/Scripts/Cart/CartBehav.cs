/*
 * Runs one cart run from the start ramp to the goodbye screen and back, as a single MonoBehaviour
 * that drives the cart's Rigidbody, the jump bars, the camera, the in-game menu and the save data.
 * Awake looks up its collaborators by scene object name and loads the save, and Start and
 * ResetLevel put the cart on the ramp start. The integer jumpStage then climbs from 0 to 5 as
 * PushCart or PushCart2 and the trigger markers in OnTriggerEnter fire, and ends at 6 after a
 * landing or 7 after Crashed. FixedUpdate sums most forces for the current stage into one vector
 * applied once per physics step, while Update runs the timers, drag, pitch torque, fuel, landing
 * checks and camera. OnGUI draws menu buttons as numeric order codes that UpdateMenuOrders
 * consumes on the next Update, and it steps the goodbye screen until its fade ends in ResetLevel.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class CartBehav : MonoBehaviour {
    /// <summary>
    /// Phase of the current run that nearly every branch below tests: 0 before the push, 1 after a
    /// push method, 2 at Marker-JumpInEnabled, 3 at Marker-JumpInNow or a tap in stage 2, 4 at
    /// Marker-JumpOutEnabled, 5 from Marker-JUMP on, 6 when Update ends a ride with both wheels
    /// down, and 7 after Crashed.
    /// </summary>
    public int jumpStage;
    /// <summary>
    /// EnterShop through EnterShop9 set this to their own number. InterpolateCam2 sets it to -1
    /// whenever gameState is 0, and Update only eases the cart toward its start point at jumpStage
    /// 0 while it is -1.
    /// </summary>
    public int shopState;
    [Header("CartElement")]
    public CartElement mainCartElement;
    /// <summary>
    /// heroContainer copies this object's position and rotation every Update except at jumpStage 7,
    /// and ResetLevel parents linkCart under it.
    /// </summary>
    public GameObject rotatorro;
    [Header("Configs")]
    public MoneyPolicyAsset moneyPolicy;
    /// <summary>
    /// Shared tuning scales. Update also writes coinLineSpacingMult back into this asset every
    /// frame.
    /// </summary>
    public MultipliersAsset multipliers;
    

    [Header("Distance of markers")]
    public DistanceOfMarkers dom;
    public GameObject jumpingBar;
    public GameObject jumpingBarContainer;
    /// <summary>
    /// Index 0 is the normal bar texture; index 1 is swapped in when the fill crosses
    /// multipliers.redBarTreshold or the swipe fills the bar.
    /// </summary>
    public Texture2D[] barTexture;
    public bool isJumpinBarOn;
    /// <summary>
    /// 0 means idle. Any positive value counts up by the frame time; above 1 it queues the fade
    /// down clip when jumpStage is past 4, and above 1.2 during that clip it hides the bar and
    /// returns to 0. Callers set 0.7 or 0.8, so the fade starts 0.3 or 0.2 seconds later.
    /// </summary>
    public float jumpingOutTimerToFadeOutBar;
    public float DebugForbar;
    /// <summary>
    /// Set to 1 by the push methods and by GameStateSet from other objects. CameraUpdate only picks
    /// a stage camera while it is 0 or 1.
    /// </summary>
    public int gameState;
    /// <summary>
    /// FixedUpdate scales its summed force by Time.fixedDeltaTime and this; with a 0.02 s step and
    /// 30, each unit of the vector applies 0.6 units of force.
    /// </summary>
    public int physcicsUpdateMult = 30;
	/// <summary>
	/// Weight from 0 to 1 for the cart's idle animation speed; it decays at 0.5 per second and
	/// rises at 8 per second before jumpStage 5 or while a wheel touches.
	/// </summary>
	public float cartAnimTimer;
	public GameObject cartAnimController;
	/// <summary>
	/// Extra linear drag at jumpStage 5 while rocket or nitro thrust is on, and 0 otherwise.
	/// </summary>
	public float dragFromRocket;
	/// <summary>
	/// Factor on pitch torque at jumpStage 5: 1 without thrust and smaller while thrusting, as
	/// Update computes it.
	/// </summary>
	public float rocketThrustAngleDragPenalty;
    /// <summary>
    /// Updated every frame at jumpStage 5 and reset at any other stage; its fuelPenalty scales how
    /// fast nitro fuel drains.
    /// </summary>
    public BoosterFuelRatioManager boosterRatio;
	/// <summary>
	/// Wing lift weight built in FixedUpdate from speed, altitude and how level the cart is; Update
	/// also uses it for the lift particle emission rate.
	/// </summary>
	public float AreoFactor;
	public float AreoFactorStunt;
	public float fractionOfMagnitude;
	public Vector3 positionOfCart;
	/// <summary>
	/// Handed to moneyPolicy.Tick when the run ends.
	/// </summary>
	public int coins;
	/// <summary>
	/// Set by Update from wheel contact: 0.5 during a wheel ride, 1 with both wheels down and 0
	/// otherwise; it is the first drag term at jumpStage 5.
	/// </summary>
	public float wheelFriction;

    [HeaderAttribute("SpaceMashing")]
    public Vector3 precentSpaceMashing = new Vector3(0, 0,0);
	public Vector3 cameraOffset = new Vector3(9, 0, 0);
	/// <summary>
	/// Texture offset that shows an empty bar. Every bar uses offset = (1 - fill) * 0.45, so fill 1
	/// gives 0 and fill 0.5 gives 0.225.
	/// </summary>
	private float jumpingbarMax = 0.45f;
	private Vector3 walkingBooster = new Vector3(0, 0, 50);
	private float textOpacity = 1f;
	/// <summary>
	/// Share of fullDistanceToStopMoving kept in distanceToStopMoving; target z 100, full distance
	/// 10 and 0.1 give 101.
	/// </summary>
	public float distanceToStopMovingPrecent = 0.1f;
	/// <summary>
	/// -1 means no easing. MoveForthAndBackTick sets 0.01, and Update advances it by
	/// isMovingTimerSpeed per second while it is between 0 and 1, then puts it back to -1; at 0.7
	/// per second an easing lasts about 1.4 s.
	/// </summary>
	public float isMovingTimer = -1f;
	public float isMovingTimerSpeed = 0.7f;
	public ParticleSystem goodBarHit;
	/// <summary>
	/// Update sets it to addBackTorqueMax on frames where touchDown.newTimer is positive at
	/// jumpStage 5 with aerodynamic under 0.1, and otherwise lets it fall 1 per second to 0; at
	/// jumpStage 5 it is applied as pitch torque times multipliers.addBackTorqueMultiplier.
	/// </summary>
	public float addBackTorqueTimer;
	public float addBackTorqueMultiplier;
    public float addBackTorqueMax;
    /// <summary>
    /// AddtoGroundFreeze stores the rotation and sets useFreezeRotation; Update re-applies the
    /// rotation while touchDown.touchTimer stays above 0.6 and clears the flag once it drops to 0.6
    /// or below.
    /// </summary>
    public Quaternion freezeRotation;
    public bool useFreezeRotation;
    /// <summary>
    /// Front and side stunt inputs, each clamped to 0..1 in FixedUpdate and weighted by how level
    /// the cart is to form AreoFactorStunt.
    /// </summary>
    public float stuntAreodynamicInput;
    public float stuntAreodynamicInputSide;
    public float angleFromVectorOfForce;
    /// <summary>
    /// Vertical lift that FixedUpdate adds at jumpStage 5; Update zeroes it at other stages and
    /// never lets it stay negative.
    /// </summary>
    public float upForce;
    public float upForceMultiplier;
    public ParticleSystem upForceParticle;
    public Vector3 VectorOfForce;
    /// <summary>
    /// Pitch mapped to -1..1 in Update: eulerAngles.x from 0 to 90 gives 0 to 1, and from 270 to
    /// 360 gives -1 to 0, so 45 gives 0.5 and 315 gives -0.5. Angles from 90 to 270 leave the
    /// previous value.
    /// </summary>
    public float aerodynamic = 0;
	public float aerodynamicSquare;
	public float aerodynamicSide;
	public float cartRotation;
	public GameObject secondCamWorldd;
	public float thisJumpTimer;
	/// <summary>
	/// Fed the speed as a 0..1 fraction of multipliers.cameraFarOutFactor at jumpStage 5; its
	/// exitValue goes to the camera micro-moves as playerAtmosphere.
	/// </summary>
	public RoundUpper inertia0y;
	/// <summary>
	/// Fed the cart speed every frame. Its exitValue below 0.8 lets Update mark a landing, and
	/// below 0.5 with both wheels down it ends the ride.
	/// </summary>
	public RoundUpper magnituder;
	public ParticleSystem dustball;
	public AnimGuiSlideArrow agsa;
	public TurnGesture tg;
	/// <summary>
	/// Treated like a key press in FixedUpdate. While freezeJumpTapBool is set, only this flag can
	/// produce a tap.
	/// </summary>
	public bool artificialTap;
	/// <summary>
	/// Blocks real taps during the first jump-in or jump-out, set when achievement 20 or 21 is
	/// still 0; cleared at Marker-JUMP and by ResetLevel.
	/// </summary>
	public bool freezeJumpTapBool;
	private float gravityAfterTakeoff = -60f;
	private float gravityBeforeTakeoff = -120f;
	private float gravityAfterLanding = 100f;
	private float feetSpeedUp = 500f;
	/// <summary>
	/// Set to bonusToRunningSpeedBoost by ResetLevel and PushCart2; FixedUpdate adds it to the
	/// running force, and Update drains it by feetInitialBoostStartValue per second once
	/// swipeBoostOn is set and jumpStage is past 0.
	/// </summary>
	private float feetInitialBoost = 50f;
	private float feetInitialBoostStartValue = 50f;
	private float cliffJumpBoost = 10000f;
	private float INBonus = 500;
	private float OUTBonus = 500;
	[HeaderAttribute("Jumping Curves")]
	public JumpCurves JC;
	public profilerPseudo pp;
	/// <summary>
	/// While true, Update pins the cart's z to lockedZ every frame; the ride end sets both so the
	/// cart stays put under the goodbye screen.
	/// </summary>
	public bool positionLocked = false;
	public float lockedZ = 0f;
	public TouchDown touchDown;

    [HeaderAttribute("Camera Angles and stuff")]
    public float cameraInterpolationSpeed = 0.01f;
    public float cameraInterpolationRotation = 0.1f;
    public float cameraInterpolationRotationForce = 0.1f;
    /// <summary>
    /// Field of view per camera target, indexed by the EnterShop number; it has 16 entries, for
    /// indices 0 to 15.
    /// </summary>
    public float[] cameraAnglesArray = {
        65, 65, 65, 65, 65, 65, 65, 65, 65, 65, 65, 65,65,65,65,65
    };

    /// <summary>
    /// Set once per run when the swipe fill reaches exactly 1 at jumpStage 1. Until then the
    /// running force is a fifth of bonusToRunningSpeedConstant and feetInitialBoost is neither
    /// added nor drained.
    /// </summary>
    public bool swipeBoostOn = false;
    public float num1;
    public float num2;
    /// <summary>
    /// True while the current bar fill is above multipliers.redBarTreshold, so the sign and texture
    /// swap in UpdateNowSignInfo fire once per crossing rather than every frame.
    /// </summary>
    public bool spacemashingColldown = false;
    /// <summary>
    /// Counts down every Update. Taps need it at 0 or below, PushCart2 needs it below 0.1, and
    /// OnGUI sets 1 or 2 after a reset to swallow the tap that caused it.
    /// </summary>
    public float freezeInputTimer;
    public float introTime = 0.5f;
    /// <summary>
    /// Wheel PhysicMaterial values before jump-in: bounciness = z * scale.x, static friction = x *
    /// scale.y and dynamic friction = y * scale.z, with scale being
    /// multipliers.wheelBouncinessStaticDynamicFriction.
    /// </summary>
    public Vector3 WheelStartParams;
    /// <summary>
    /// 0 means off. A positive value starts a tutorial clock, which Update raises by the frame time
    /// and ManageTutorial compares to thresholds; PushCart2 and the markers start clocks 0 to 3 at
    /// 0.1.
    /// </summary>
    public float[] tutorialTimers;
    [HeaderAttribute("Near Crash")]
    public NearCrashManager NCrash;

   [HeaderAttribute("Fuel Tank")]
    public bool fueltankNitroOn;
    /// <summary>
    /// Cleared when the ride is marked landed and set again when the one-shot rocketTimer runs out;
    /// NitroButtonUpdate only offers nitro while it is true at jumpStage 5.
    /// </summary>
    public bool fueltankNitroAvailable;
    /// <summary>
    /// Force of the nitro burn along the cart's local -z, set by NitroButtonUpdate and added in
    /// FixedUpdate.
    /// </summary>
    public float nitro;
    public int nitroNumber;
    public bool newHighScore;
    [HeaderAttribute("Gravity Correction")]
    public float gravityCorrection;
    public float gravityAtmosphereCorrection;
    /// <summary>
    /// Lets one hop start a wing boost; the hop clears it and a wheel touching the ground sets it
    /// again.
    /// </summary>
    public bool wingAllowed;
    /// <summary>
    /// Set to mainCartElement.wingTime on a hop and reduced by the frame time; wingPowerOn holds
    /// while it is positive at jumpStage 5.
    /// </summary>
    public float wingTimer;
    public ParticleSystem flyStar;
    public GameObject flyStar2;
    public bool wingPowerOn;
    /// <summary>
    /// The Rigidbody velocity copied in Update after NitroButtonUpdate, so code earlier in the next
    /// frame reads the previous frame's value.
    /// </summary>
    public Vector3 ineria0;
    public bool showTouchStickInMenu;
    /// <summary>
    /// Makes achievement 14 count at most once per run, at the first frame the friction fire shows.
    /// </summary>
    public bool eneteredAtmosphereOnThisSession;

    /// <summary>
    /// A positive value counts down, and once it reaches 0 or below (but still above -666)
    /// ResetLevel runs and the field is parked at -1000 so the reset happens once. A value of 0 at
    /// start passes the same test, so the first Update then also resets.
    /// </summary>
    public float restartLevelTimer;
    /// <summary>
    /// Seconds since the last ResetLevel. Hop detection and touch taps in OnGUI need more than 1 s,
    /// the first 0.5 s keeps drag at 9999 before the push, and it sets camInterpolateSpeed.
    /// </summary>
    public float thisSessionTime;
    public float camInterpolateSpeed;
	/// <summary>
	/// Swipe distance gathered while swipeEnabled, divided by bootSwipeMax to fill the bar.
	/// </summary>
	public float swipeForce;
	/// <summary>
	/// ResetLevel sets -1, so the first detected hop only brings it to 0 without a sign or
	/// achievement, and later hops count.
	/// </summary>
	public int hops;
	public bool swipeEnabled;
	/// <summary>
	/// Holds the SaveFolder that LoadGlobalSave and SaveGlobalSave move through the GlobalSave2
	/// PlayerPrefs key.
	/// </summary>
	public GlobalSave globalSave2;
	public bool disDebug;
    /// <summary>
    /// Player settings, loaded from and written back into globalSave2.s.config.
    /// </summary>
    public Config config;
	/// <summary>
	/// The SaveAll that Save, Load and FormatCartridge use under the older GlobalSave key.
	/// </summary>
	public SaveAll globalSave;
	/// <summary>
	/// The active slot. After LoadGlobalSave its arrays are the same array objects as the selected
	/// slot in globalSave2.s, so changes made through either are shared.
	/// </summary>
	public Save localSave;
	public GoodbyeMenu goodbyeMenu;
    [UnityEngine.HeaderAttribute("Game Menu")]
    public GameMenu gameMenu;
	public ColorizeStruct colorize;

	public ParticleSystem pollen;


	public Swiping swiping;
	public PhysicMaterial wheels;
	public Projector characterShadow;
	public int difficulty;
	public Quaternion thisRotation;
	public Vector3 speed;
	public GameObject dummyCamera;

	[Header("Camera")]
	public Camera realCamera;
	public GameObject jumpInMarker;
	public GameObject heroContainer;
	public GameObject DeathCollider;
	/// <summary>
	/// Forward speed; forward is -z, so this is the negated z velocity.
	/// </summary>
	public float cartSpeed;
	/// <summary>
	/// Drives the hero animations in Update: odd values start a clip and step to the next even
	/// value, and even values wait for a speed threshold.
	/// </summary>
	public int animCounter;
	public Quaternion rotation1;
	private float dragForce;

	[Header("Eagle Has Landed")]
	public bool eagleHasLanded;
	public float eagleHasLandedTimer;
	/// <summary>
	/// Seconds spent at jumpStage 5 below a smoothed speed of 3; it adds 10 drag per second of
	/// waiting and raises the stage 5 mass.
	/// </summary>
	public float impatienceMeter;
	public bool hitGround;
	public bool hitGround2;
	private float feetCurrentBoost;
	/// <summary>
	/// Half the collider's height, refreshed every frame.
	/// </summary>
	public float distToGround;
	public float jumpInMeter;
	public float jumpOutMeter;
	public bool jumpOutBonusGot;
	public GameObject skyCylinder;
	public GameObject scripter;
	private float jumpingbarMin;
	public bool scanForChange;
	/// <summary>
	/// 1 to 12 picks the start marker and the jump curve; any other value uses Marker-Start-001 for
	/// positions and leaves JumpInMutator with a fresh curve.
	/// </summary>
	public int rampWeAreOn;
	/// <summary>
	/// Computed by MoveForthAndBackTick: targetToStopMoving is the ramp start z plus
	/// bonusToRunningDistance, and fullDistanceToStopMoving is how far the cart stood from it when
	/// the tick ran.
	/// </summary>
	public float distanceToStopMoving;
	public float fullDistanceToStopMoving;
    public float targetToStopMoving;
	/// <summary>
	/// Easing progress copied from trigonWalking right after TrigonometricManager.GetFloatWalking
	/// is called, so it depends on SetTrigonWalking having received a value.
	/// </summary>
	public float isMovingValue = 0;
	/// <summary>
	/// Seconds of rocket thrust left, set by ActivateRocket and counted down in Update.
	/// </summary>
	public float rocketTimer;
	public bool goodbyescreenIsOn;
	public bool clickedGoodbyeScreen;

	[Header("magnitude")]
	public float debugMagnitude;
	/// <summary>
	/// Grows by 1 per AddToGroundColliderTimer call unless thrust is on, falls 1.8 per second, and
	/// Update zeroes it whenever speed exceeds 1; past endOfRideTimer or rideEndTime it ends the
	/// ride.
	/// </summary>
	public float touchGroundTimer;
	/// <summary>
	/// Grows by 1 per AddToGroundColliderTimer call and falls by touchGroundTimer2Speed per second;
	/// its drop below 0 after the 1.7 s cooldown calls CrashIfStuntPerformed.
	/// </summary>
	public float touchGroundTimer2;
	public float touchGroundTimer2old;
	public float touchGroundTimer2CoolDown;
	/// <summary>
	/// Falls at 1.8 per second to 0; its turn from 0 to positive sets touchDown.touchTimer to 1.
	/// </summary>
	public float touchGroundTimerFreeze;
	public float touchGroundTimerFreezeOld;
	public GameObject groundCollider;
	public bool fullStop;
	public int whatRocketWeHave;
	public bool touchedGroundForTheFirstTime;
	public float touchDownDragTimerThis;
	public float touchDownDragRotTimerThis;
	public float atmosphereStrength;
	/// <summary>
	/// 1 - height / stratosphereHeight, floored at 0, so it shrinks with altitude; it scales wing
	/// lift and the camera magnitude.
	/// </summary>
	public float stratophereStrength;
	/// <summary>
	/// FixedUpdate subtracts this from atmospherePush in the height-based gravity term.
	/// </summary>
	public float gravStrength;
	public float atmospherePush;
	/// <summary>
	/// x is how far the cart dropped since last frame, y the last height and z a friction heat that
	/// feeds the fire effect and extra lift.
	/// </summary>
	public Vector3 oldYpos = new Vector3(0, 0, 0);
	public GameObject frictionFireObject;
	public Shop shoppe;
	public ShopBuyingGui guiBuying;
	public  ParticleEmitter starEmitter;
	private bool awake;
	public bool jumpinFailed;
	public bool jumpOutFailed;
	/// <summary>
	/// Set when a tap lands in the jump-in or jump-out window; it stops that meter's timer and
	/// freezes the bar fill.
	/// </summary>
	private  bool jumpInPressed;
	private bool jumpOutPressed;
	public float trigonWalking = 0;
	/// <summary>
	/// Jump-out fill kept from the last frame before the tap, so the bar stops where the player
	/// pressed.
	/// </summary>
	public float jumpOutAmount2;
    [HideInInspector]
    public SoundManager sm;
    private float trigon;
    private   LocalizationText loc;
    private StuntManager st;
   private   SlideButtonManager sbm;
   private   TutorialHardCode thc;
   private   AchievmentShowcase achs;
    private TerrainProgression tp;
    private MusicEngine me;
    private Stats stats;
    private AdditionalInfoManager aim;
    private InputManager imMan;
    private DistanceRewards dRew;
    private MagnitudeCam magCam;
    private HubScript hub;
    private TrigonometricManager SIN;
    private CounterBehav counterB;
    private TutorialScreens tuts;
    private AtlasButtons atl;
    private MenuItems menuItems;
    private Database data;
    private CoinManager cMan;
    private EasyFontSlideManage easyFontSlideManage;
    [HideInInspector]
    public Vector3 GravSpeedVector;
    private MetaConfig metaConfig;
    public float debugAddBeforeJump;
    public float debugGravityPush;
    /// <summary>
    /// Lets jumpInMeterTimer run at jumpStage 2, and activateJumpOutMeter lets the out timer run at
    /// stage 4, until the tap clears them.
    /// </summary>
    public bool activateJumpInMeter;
    public bool activateJumpOutMeter;
    public float jumpInMeterTimer;
   	public float jumpOutMeterTimer;

    /// <summary>
    /// 0 means no camera move. An event sets 0.01, it then rises by camInterpolateSpeed per second,
    /// and it goes back to 0 once above 1.
    /// </summary>
    public float cameraInterpolationTimer = 0f;
    private Vector3 posDifference;
    private  Quaternion rotDifference;
    public   float angleDifference;
    public Vector3 cameraOldDesiredLocation;
    /// <summary>
    /// Target position of the camera move, set by the EnterShop methods; cameraDesiredAngle below
    /// is the matching field of view.
    /// </summary>
    public Vector3 cameraDesiredLocation;
    private Quaternion cameraDesiredRotation;
    /// <summary>
    /// Tells InterpolateCam2 to capture new start differences on its next call.
    /// </summary>
    private bool cameraInterpolationEventOccured;
    public int oldGameState;
    public  float cameraDesiredAngle;
    public  float cameraAngleChangeSpeed;
    private Vector3 rot2;
    private Vector3 rot1;
    private float floatFunc;
    private Vector3 posFunc;
    public float angleFunc;
    public Vector3 positionZero;
    public Vector3 positionZeroDesplace;
    public Vector3 cameraLocationChangeTester;
    public GUITexture shopIcon;
	public bool isMoving = false;
	public bool isMovingTick = false;
	public Projector shadowBeforeJump;
	public Projector shadowAfterJump;
	public WanderingShadow wanShad;
	/// <summary>
	/// Set when thisJumpTimer is between 0.9 and 1.1 s. From then on Update disqualifies the run if
	/// the cart's z is greater than markerMeasure's; forward thrust points to -z, so that means the
	/// cart has not passed the marker.
	/// </summary>
	public bool proneToDisqualification = false;
	public GameObject markerMeasure;
	public bool gotDisqualified;
	public float totalTime;
	/// <summary>
	/// ResetLevel sets 2. Update counts it down, fades SignMain once it goes negative and parks it
	/// at -666 so the fade is sent once.
	/// </summary>
	public float criticalSignTimer;
	public LinkConstrait lcon;
	public CharAnim hero;
	/// <summary>
	/// Lets OnGUI measure real time between passes, so menu animations keep moving while
	/// Time.timeScale is 0.
	/// </summary>
	public float recentGlobalTime;
	public float globalDeltaTime;
	public float debugDelta;
	public GUIText testTex;

	public LinkConstrait linkConstraitCart;
	public GameObject linkCart;
	/// <summary>
	/// Mask for the downward ray in Crashed that places the hero on the ground.
	/// </summary>
	public LayerMask layerMaskCartIgnore;
	public bool hasCrashed;
	/// <summary>
	/// Set right after linkCart is moved onto the cart, so ResetLevel leaves it as the zero vector.
	/// </summary>
	public Vector3 linkOffset;
	public int flipsAmount;
	public int stuntAmount;
	public int moneyAmount;
	public int starsAmount;
	/// <summary>
	/// When true SaveGlobalSave writes nothing, so a save deleted through RemovePrefs is not
	/// written back on quit.
	/// </summary>
	public bool formatSaves;
	public float touchGroundTimer2Speed = 2f;
	/// <summary>
	/// Must finish before Start: finds each collaborator by scene object name (a renamed object
	/// leaves a null reference that fails later), stores the start positions that OnGUI offsets,
	/// and loads the save into localSave and config.
	/// </summary>
	void Awake()
	{
        GameObject.Find("Hub").SendMessage("WorldColors");
        gameMenu.shopComponent = gameMenu.shopp.GetComponent<Shop>();
        gameMenu.microMoves = GameObject.Find("MainCamera_cam").GetComponent<CameraMicroMoves>();
        gameMenu.sintran.PopulateArrSimpleSin();

        // These start positions are the bases that OnGUI adds the menu blend to, so they have to
        // be taken before anything moves the objects.
        gameMenu.secondCamStartPos = gameMenu.secondCamWorld.transform.position;

        gameMenu.counterXpos = gameMenu.counterX.transform.localPosition;
        gameMenu.counterYpos = gameMenu.counterY.transform.localPosition;

        gameMenu.farbeStartPos = gameMenu.farbe.transform.localPosition;

        magCam = GameObject.Find("ShopCamera11side").GetComponent<MagnitudeCam>();
        wanShad = GameObject.Find("CharacterShadow").GetComponent<WanderingShadow>();

        localSave = GameObject.Find("Save").GetComponent<Save>();


        hub = GameObject.Find("Hub").GetComponent<HubScript>();

        swiping = GameObject.Find("SwipeContainer").GetComponent<Swiping>();
       

        lcon = GameObject.Find("CartContainerLink").GetComponent<LinkConstrait>();
        hero = GameObject.Find("girl03").GetComponent<CharAnim>();
        shoppe = GameObject.Find("ScriptContainer").GetComponent<Shop>();
        counterB = GameObject.Find("ScriptContainer").GetComponent<CounterBehav>();
        // The goodbye counters slide in from these stored positions in OnGUI.
        counterB.moneySigns.StoreStartPositions();
        SIN = GameObject.Find("ScriptCartElementDatabase").GetComponent<TrigonometricManager>();
		globalSave2 = GameObject.Find("globalSaveContainer").GetComponent<GlobalSave>();
		linkConstraitCart = GameObject.Find("CartContainerLink").GetComponent<LinkConstrait>();
	
		st = GameObject.Find("StuntManager").GetComponent<StuntManager>();
		metaConfig = GameObject.Find("MetaConfig").GetComponent<MetaConfig>();
		guiBuying = GameObject.Find("ShopGui").GetComponent<ShopBuyingGui>();
		sbm = GameObject.Find("ButtonManager").GetComponent<SlideButtonManager>();
		tuts = GameObject.Find("TutorialScreens").GetComponent<TutorialScreens>();
		atl= GameObject.Find("AtlasButtons").GetComponent<AtlasButtons>();
		menuItems = GameObject.Find("MenuItems").GetComponent<MenuItems>();
		NCrash.cube1 = GameObject.Find("NearCrash1").GetComponent<CollisionScript>();
		NCrash.cube2 = GameObject.Find("NearCrash2").GetComponent<CollisionScript>();
        NCrash.wheel1 = GameObject.Find("WheelFront").GetComponent<CollisionScript>();
        NCrash.wheel2 = GameObject.Find("WheelBack").GetComponent<CollisionScript>();
		thc = GameObject.Find("TutorialHardCode").GetComponent<TutorialHardCode>();
        loc = GameObject.Find("LocalizationText").GetComponent<LocalizationText>();
       sm = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		achs = GameObject.Find("AchievmentShowcase").GetComponent<AchievmentShowcase>();
        tp = GameObject.Find("TerrainProgression").GetComponent<TerrainProgression>();
		me = GameObject.Find("MusicEngine").GetComponent<MusicEngine>();
		imMan = GameObject.Find("InputManager").GetComponent<InputManager>();
		stats = GameObject.Find("ScriptContainer").GetComponent<Stats>();
		easyFontSlideManage = GameObject.Find("goodbyeEarnings2").GetComponent<EasyFontSlideManage>();



		// Gives CameraUpdate a desired position, rotation and field of view before the first
		// frame.
		EnterShop11();


		// ConfigTick first applies the serialized config; LoadGlobalSave then replaces config, so
		// ConfigTick runs again to apply the loaded shadow setting.
		ConfigTick();
		LoadGlobalSave();

        ConfigTick();
        // OnGUI copies this slider into config on every pass, so seeding it here keeps the loaded
        // joystick size from being overwritten.
        menuItems.touchStickSlider[1].returnValue = config.touchJoystickSize;

        data = GameObject.Find("ScriptCartElementDatabase").GetComponent<Database>();
        tg = GameObject.Find("TurnGesture").GetComponent<TurnGesture>();
        agsa = GameObject.Find("AnimGuiSlideArrow").GetComponent<AnimGuiSlideArrow>();

        dRew = GameObject.Find("DistanceRewards").GetComponent<DistanceRewards>();

        aim = GameObject.Find("AdditionalInfoManager").GetComponent<AdditionalInfoManager>();
    }

	/// <summary>
	/// Deletes every PlayerPrefs key, GlobalSave2 and GlobalSave included; callers set formatSaves
	/// so OnApplicationQuit does not write the old data back.
	/// </summary>
	private void RemovePrefs() {
		PlayerPrefs.DeleteAll();
	}

	private void FormatCartridge() {
		// Eight save slots, each with a 96-entry element state array.
		globalSave.saves = new SaveStruct[8];
		for (int i = 0; i < 8; i++) {
			globalSave.saves[i].cartElementStates = new int[96];
		}

		testTex.text = "formateed";

		if (!globalSave.globalFormat) {
			globalSave.saves = new SaveStruct[8];
			for (int i = 0; i < 8; i++) {
				globalSave.saves[i].cartElementStates = new int[96];
			}

			globalSave.globalFormat = true;
		}
	
	}




    

	/// <summary>
	/// Measures the collider, points the camera rig, asks the Save object to reset, then runs a
	/// full ResetLevel before the first Update.
	/// </summary>
	void Start()
	{
		distToGround = GetComponent<Collider>().bounds.extents.y;
		dummyCamera.transform.rotation = Quaternion.Euler(0, 90, 0);
		// Kept outside 1..12, so SoftReset and MoveForthAndBackTick take their Marker-Start-001
		// branch unless a reply to WhatRampWeAreOn sets a ramp. Setting it again after ResetLevel
		// drops any ramp number sent back during the reset.
		rampWeAreOn = 666;
		GameObject.Find("Save").SendMessage ("ResetSave");



       

        ResetLevel();
		rampWeAreOn = 666;


        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        	
    }




	/// <summary>
	/// Returns the cart, hero, camera, UI and timers to the state before a push; Start, the R key,
	/// the restart timer, disqualify recovery and the goodbye fade all call it. SoftReset places
	/// the cart before velocities are cleared and before MoveForthAndBackTick measures the distance
	/// to its stop target.
	/// </summary>
	public void ResetLevel()
	{
		GetComponent<Rigidbody>().ResetInertiaTensor();

		SoftReset();
		jumpOutPressed = false;
		jumpInPressed = false;
		GameObject.Find("ScriptContainer").SendMessage("RevertAll");

        transform.rotation = Quaternion.identity;
		transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		hero.Start();


		animCounter = 0;
		feetInitialBoost = mainCartElement.bonusToRunningSpeedBoost;
		eagleHasLanded = false;
        gameState = 0;
        scanForChange = true;

		jumpStage = 0;


		hitGround = false;
		hitGround2 = false;
		// Offset jumpingbarMax shows an empty bar.
		if (jumpingBar.GetComponent<Renderer>() != null)
			jumpingBar.GetComponent<Renderer>().sharedMaterials[1].SetTextureOffset("_MainTex", new Vector2(jumpingbarMax, 0));

		jumpingBar.GetComponent<Renderer>().enabled = false;
		isJumpinBarOn = false;





		GameObject.Find("SignMain").SendMessage("SetTexture", 666);
		GameObject.Find("SignMain").SendMessage("FadeIn");

		scripter.SendMessage("setOldGamestateToZero");
		// At jumpStage 0 this sets wheel friction, running mass and drag. Update repeats it every
		// frame at stages 0 and 1, so once thisSessionTime is zeroed below, drag stays 9999 for
		// the next half second.
		UpdateRigidbodyParamsAfterJumpStageChange();
        activateJumpInMeter = false;
        activateJumpOutMeter = false;
        jumpInMeterTimer = 0f;
        jumpOutMeterTimer = 0f;
		jumpOutAmount2 = 0;
		precentSpaceMashing = new Vector3(0f, 0f, 0f);
        isMovingTimer = -1f;
        // Recomputes the stop target for the chosen ramp and restarts the easing, overwriting the
        // -1 set just above.
        MoveForthAndBackTick();
		GameObject.Find("ScriptContainer").SendMessage("RocketOff");
		GameObject.Find("ScriptContainer").SendMessage("GameStateRocketVis", false);
		jumpInPressed = false;
        goodbyeMenu.on = false;

        touchGroundTimer = 0;
        touchGroundTimer2 = 0;
        touchGroundTimer2old = 0;
		touchedGroundForTheFirstTime = false;
        // At 0.51 the friction fire is hidden, since Update hides it for any offset above 0.4.
        frictionFireObject.GetComponent<Renderer>().materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0.51f));
        GameObject.Find("ScriptContainer").SendMessage("ResetClouds");
        rocketTimer = 0;
        GameObject.Find("Hub").SendMessage("HideAllFire");
        oldYpos = new Vector3(0, 0, 0);
		GameObject.Find("ScriptContainer").SendMessage("SetCounterState", 10);

		goodbyeMenu.fadeOutTimer = 0;
		goodbyeMenu.menuState = 0;
		GameObject.Find("ScriptContainer").SendMessage("SetTrigger");

		GameObject.Find("ScriptContainer").SendMessage("ResetCounter");
		GameObject.Find("ScriptContainer").SendMessage("zeroCounter");

		gameMenu.menuButtonVisible = true;

		menuItems.SignTick(6);

		if (GameObject.Find("StuntManager") != null)
		{
			GameObject.Find("StuntManager").SendMessage("ResetStunts");

		}

		shadowBeforeJump.enabled = false;
		shadowAfterJump.enabled = false;
        wanShad.reset = true;


        // Unhides only the first owned ramp element among 55 to 60 (state 1); Marker-HideRamp
        // hides all six during a run.
        if (localSave.cartElementStates[55] == 1)
			hub.Unhide(55);
		else if (localSave.cartElementStates[56] == 1)
			hub.Unhide(56);
		else if (localSave.cartElementStates[57] == 1)
			hub.Unhide(57);
		else if (localSave.cartElementStates[58] == 1)
			hub.Unhide(58);
		else if (localSave.cartElementStates[59] == 1)
			hub.Unhide(59);
		else if (localSave.cartElementStates[60] == 1)
			hub.Unhide(60);

		proneToDisqualification = false;
		gameMenu.disqualifyTimer = 0;
		// Undoes a pause or a disqualify freeze.
		Time.timeScale = 1;
        GameObject.Find("MainCamera_cam").SendMessage("Turn", true);


        pollen.GetComponent<Renderer>().enabled = true;


        totalTime = 0f;
        gameMenu.shopComponent.rocketOn = true;
        criticalSignTimer = 2f;
        counterB.moneySigns.ison = false;
        counterB.moneySigns.Tick();

        // Shadows were switched off above, so ConfigTick turns the projectors back on when
        // config.shadows is set.
        ConfigTick();

        // The hero container leaves any parent it had, and linkCart goes back under rotatorro at
        // the cart's pose; Crashed gave linkCart its own Rigidbody, which is removed here.
        heroContainer.transform.parent = null;
        linkCart.transform.parent = rotatorro.transform;

        linkCart.transform.position = transform.position;
          linkCart.transform.rotation = Quaternion.identity;
        linkCart.transform.rotation = transform.rotation;

        Destroy(linkCart.GetComponent<Rigidbody>());
        hasCrashed = false;
linkOffset =transform.position -linkCart.transform.position;



        // Shows the balance with no pending earnings.
        guiBuying.TickNumbers(localSave.money, 0);

        // Re-arms the rocket marker, which OnTriggerEnter disables on first contact.
        GameObject.Find("Marker-RocketON").GetComponent<Collider>().enabled = true;
        
        st.ResetStunts();
        hops = -1;
        st.ResetPoints();
        gameMenu.farbe.transform.localPosition = gameMenu.farbeStartPos;


        jumpingBar.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", barTexture[1]);
        


        // Snaps the camera rig straight to the entry view with no easing.
        EnterShop14();
        thisSessionTime = 0;
        swipeForce = 0;
        localSave.SetBlinkingStateForObjectsThatAreBuyable();
        st.pointStash = 0;
        st.multipierStash = 0;
        eneteredAtmosphereOnThisSession = false;
        wingAllowed = true;

        // Tanks left with 2 or less fuel are dropped before the next run.
        ThrowAwayEmptyTanks();
        for (int i = 0; i < tutorialTimers.Length; i++)
            tutorialTimers[i] = 0;
        GameObject.Find("RotationDetector").SendMessage("Reset");

        NCrash.CrashReset();
        NCrash.WheelsReset();
        NCrash.nearCrashEvent = false;
        NCrash.wheelRideEvent = false;
        swipeBoostOn = false;
        // The bar starts each run on the normal texture.
        jumpingBar.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", barTexture[0]);
        positionLocked = false;
        freezeJumpTapBool = false;
        sbm.batch[27].isOn = false;
        sbm.batch[26].isOn = false;
        agsa.isOn = false;
        achs.timer = 0.7f;
        sbm.batch[15].isOn = false;
        achs.isOn = false;
        achs.achQueneNr = 0;
        achs.numberDifference.GetComponent<GUIText>().enabled = false;
        achs.ResetAchievments();
        thisJumpTimer = 0;
        touchGroundTimerFreezeOld = 0;
        dRew.whatRewardAreWeAboutToClaim = 0;
        aim.refilReminder = true;
        localSave.achievements[41].score = 0;
        // On PC there is no swipe bar, so the swipe fill starts full.
        if (metaConfig.PC)
            precentSpaceMashing = new Vector3(0f, 0f, 1f);
        eagleHasLandedTimer = 0;
        impatienceMeter = 0;
        ButtonRotationManager.instance.ResetButtonInput();
        menuItems.SetRocketButtonState(false);

        fueltankNitroOn = false;
        nitro = 0;
        // The cart moves only in the Y-Z plane and pitches only about X.
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
    }



	/// <summary>
	/// Asks the Save object for the ramp first, then keeps x, takes y from that ramp's start marker
	/// and sets z to the marker's z plus bonusToRunningDistance; marker z 100 with a bonus of 5
	/// puts the cart at z 105.
	/// </summary>
	public void SoftReset()
	{
		GameObject.Find("Save").SendMessage("WhatRampWeAreOn");
		if (rampWeAreOn == 1)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-001").transform.position.y, GameObject.Find("Marker-Start-001").transform.position.z + mainCartElement.bonusToRunningDistance);
		}

		else if (rampWeAreOn == 2)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-002").transform.position.y, GameObject.Find("Marker-Start-002").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 3)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-003").transform.position.y, GameObject.Find("Marker-Start-003").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 4)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-004").transform.position.y, GameObject.Find("Marker-Start-004").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 5)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-005").transform.position.y, GameObject.Find("Marker-Start-005").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 6)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-006").transform.position.y, GameObject.Find("Marker-Start-006").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 7)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-007").transform.position.y, GameObject.Find("Marker-Start-007").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 8)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-008").transform.position.y, GameObject.Find("Marker-Start-008").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 9)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-009").transform.position.y, GameObject.Find("Marker-Start-009").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 10)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-010").transform.position.y, GameObject.Find("Marker-Start-010").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 11)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-011").transform.position.y, GameObject.Find("Marker-Start-011").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
		else if (rampWeAreOn == 12)
		{
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-012").transform.position.y, GameObject.Find("Marker-Start-012").transform.position.z + mainCartElement.bonusToRunningDistance);

		}
		else {
			transform.position = new Vector3(transform.position.x, GameObject.Find("Marker-Start-001").transform.position.y, GameObject.Find("Marker-Start-001").transform.position.z + mainCartElement.bonusToRunningDistance);
		}
	}

	/// <summary>
	/// Both reset methods only rerun MoveForthAndBackTick, so the cart eases toward a freshly
	/// computed start target.
	/// </summary>
	public void ShoeReset()
	{
		MoveForthAndBackTick();
	}

	public void ShoeReset2()
	{
		MoveForthAndBackTick();
	}



	/// <summary>
	/// Ends the run as a disqualification: UI batches off, rocket off, menu colors on and the ride
	/// marked landed. FixedUpdate then counts gameMenu.disqualifyTimer and freezes time once it
	/// passes disqualifyTime, and OnGUI resets the level when sbm.orderNo is 73.
	/// </summary>
	public void Disqualify()
	{
        // Shifts the counters' base 0.9 on z; OnGUI adds the menu blend times 0.7 on top.
        gameMenu.counterXpos = new Vector3(gameMenu.counterXpos.x, gameMenu.counterXpos.y, gameMenu.counterXpos.z + 0.9f);
		showTouchStickInMenu = false;
		sbm.DeacitvateAllBatches();
		shoppe.RocketOff();
		me.fadeToAir = true;

		GameObject.Find("SignMain").SendMessage("FadeIn");

		gotDisqualified = true;
		// Marking the ride as landed stops fuel use, and further rocket activation, in Update.
		eagleHasLanded = true;
        gameMenu.colorizeTimer = 0;
		sbm.batch[31].isOn = true;
		sbm.freezeTimerTimescale = 0.6f;
		menuItems.SignTick2(10);
		gameMenu.justMenuColors = true;

		hub.menuColorize = true;
		gameMenu.showSignsInMenu = false;
		GameObject.Find("MainCamera_cam").SendMessage("Turn", false);
		gameMenu.colorizeTimer = 0;
		pollen.GetComponent<Renderer>().enabled = false;
		GameObject.Find("Hub").SendMessage("SetColorsOnMaterials");
		GameObject.Find("ScriptContainer").SendMessage("HideShop");
		
		gameMenu.shopComponent.rocketOn = false;


	}

	/// <summary>
	/// Closes a run: adds distances to achievements, gets money from moneyPolicy, fills the nine
	/// goodbye scores, updates money and, for a live ending, the high score, then writes the save.
	/// alive is true for the landing path in Update and false for the crash path.
	/// </summary>
	public void SetDataInGoodByeScreen(bool alive)
	{
		// The int casts round down, so 12.9 meters adds 12.
		localSave.achievements[11].score += (int)counterB.metersUp;
		localSave.achievements[15].score += (int)counterB.metersRight;
		// st.SUM runs before st.points is read for Tick and for the displayed score.
		st.SUM();


		Vector4Long moneyResult = moneyPolicy.Tick(counterB.metersRight,counterB.metersUp,(int)st.points,flipsAmount,hops,alive, localSave.money,0,coins, multipliers.minimumAmountEarned);


		// Slots 0 to 8 hold points, flips, money x and y, money w and z, hops, distance right and
		// distance up; flips are read before being cleared.
		counterB.moneySigns.displayedScores[0] = st.points;
		stuntAmount = 0;
		counterB.moneySigns.displayedScores[1] = flipsAmount;
		flipsAmount = 0;
		counterB.moneySigns.displayedScores[2] = moneyResult.x;
		counterB.moneySigns.displayedScores[3] = moneyResult.y;
// Achievement 38 counts live endings; ManageTutorial only shows tutorial 7 once it is above 0, and
// achievement 3 counts every ending.
if (alive)
        localSave.achievements[38].score++;

		
		
		localSave.achievements[3].score++;

        counterB.moneySigns.displayedScores[4] = moneyResult.w;
		counterB.moneySigns.displayedScores[5] = moneyResult.z;
		counterB.moneySigns.displayedScores[6] = hops;
		counterB.moneySigns.displayedScores[7] = counterB.metersRight;
		counterB.moneySigns.displayedScores[8] = counterB.metersUp;









		// Runs before money is replaced, so the counter still shows the old balance.
		guiBuying.TickNumbers(localSave.money, 0);



        // The policy's y part becomes the new balance.
        localSave.money = (int)moneyResult.y;
      

		if (alive)
		{
			localSave.SetOurHighscore((int)counterB.moneySigns.displayedScores[2], (int)counterB.metersRight, (int)counterB.metersUp, (int)st.points);

		}

        // Writes the save straight away, so the run is kept even if the app is closed on the
        // goodbye screen.
        SaveGlobalSave();
	}


	public void CrashIfStuntPerformed()
	{
	}

	/// <summary>
	/// Offers and burns nitro from the first equipped fuel tank during the ride. The tanks are cart
	/// elements 40 to 45, and each one's remaining fuel is stored as the score of achievements 27
	/// to 32.
	/// </summary>
	private void NitroButtonUpdate()
	{
		// Nitro is only offered while the tank is available, at jumpStage 5, after the rocket has
		// burnt out, before landing and outside the menu.
		if (fueltankNitroAvailable && jumpStage == 5)
			if (rocketTimer <= 0)
				if (!eagleHasLanded)
					if (!gameMenu.showSignsInMenu)
		{
			for (int i = 0; i < 6; i++) {
				// Only a tank in state 1 counts; the break below stops at the first one found.
				if (localSave.cartElementStates[i + 40] == 1)
				{
					
		if (localSave.achievements[i + 27].score > 0) {
						menuItems.SetRocketButtonState(true);

					
						// The fill bar shows remaining fuel against the cart's tankFuel.
						menuItems.energyBar[1].maxVal = mainCartElement.tankFuel;

						menuItems.energyBar[1].theValue = localSave.achievements[i + 27].score;

                        menuItems.SetRocketFill(menuItems.energyBar[1].theValue, menuItems.energyBar[1].maxVal);

						if (fueltankNitroOn && !eagleHasLanded && !hasCrashed && jumpStage == 5)
						{
				
				// Drain per frame is bonusToRocketAcceleration / 1000 *
				// boosterFuelUsageRatioDivider * frame time * fuelPenalty; 2000, 1, 0.02 s and 1
				// give 0.04 per frame, 2 per second.
				localSave.achievements[i + 27].score -= mainCartElement.bonusToRocketAcceleration/1000 * multipliers.boosterFuelUsageRatioDivider  * Time.deltaTime * boosterRatio.fuelPenalty;
							// Achievement 9 counts burn minutes, which is why the achievement
							// button shows it as minutes and seconds.
							localSave.achievements[9].score += Time.deltaTime / 60;
							// The tank's maxScore grows by the frame time divided by that tank's
							// fuel, times 6.
							localSave.achievements[i + 27].maxScore += Time.deltaTime / data.databaseAsset.cartElementArray[i + 40].tankFuel * 6;
							nitro = mainCartElement.bonusToRocketAcceleration*multipliers.rocketThrustMultiplier;
                            hub.UnhideFire(whatRocketWeHave);
                            // Keeps the burn from counting as ground contact for the ride end
                            // check.
                            touchGroundTimer = 0;

                        }
						else
						{
							nitro = 0;
                            HideFireIfRocketTimerIsZero();

                        }

					}
                        else
                        {
                            // The selected tank is empty: hide the fire and the button, zero its
                            // fuel and stop the thrust.
                            hub.HideAllFire();
                            sbm.batch[16].isOn = false;
                            menuItems.SetRocketButtonState(false);
                            localSave.achievements[i + 27].score = 0;
                            nitro = 0;
                            menuItems.activeBar = 0;

                        }
					break;
				}
				else
                    HideFireIfRocketTimerIsZero();

			}

		}

		else
		{
            // Outside the allowed state the button is hidden, the nitro bar is deselected if
            // active and thrust stops.
            sbm.batch[16].isOn = false;
            menuItems.SetRocketButtonState(false);
            if (menuItems.activeBar == 1)
                menuItems.activeBar = 0;
			nitro = 0;

		}
	}

    /// <summary>
    /// Hides the fire only when neither the rocket nor the nitro switch keeps it lit.
    /// </summary>
    private void HideFireIfRocketTimerIsZero()
    {
        if(rocketTimer <= 0)
        {
            if (!fueltankNitroOn)
                hub.HideAllFire();
        }
    }

	/// <summary>
	/// The nitro switch; fuel only drains while it is on at jumpStage 5, before landing and without
	/// a crash.
	/// </summary>
	public void SetFuelTankNitro(bool active)
	{
		fueltankNitroOn = active; 

	}

	/// <summary>
	/// Tanks in state 1 with 2 or less fuel go to state 2 and are hidden; 1.5 fuel left is dropped,
	/// while 2.5 is kept.
	/// </summary>
	void ThrowAwayEmptyTanks()
	{
		for (int i = 0; i < 6; i++)
		{
			if(localSave.cartElementStates[i+40] == 1 )
			{
				if (localSave.achievements[i+27].score <= 2 )
				{
					localSave.cartElementStates[i + 40] = 2;
					hub.Hide(i + 40);
				}
			}
		
		}
	
	
	}

	/// <summary>
	/// NCrash.timer falls by the frame time with no lower bound; Update calls this once per frame.
	/// </summary>
	public void UpdateNearCrash()
	{
		NCrash.timer -= Time.deltaTime;

	}

	/// <summary>
	/// Asks TutorialHardCode for tutorial screens by number whenever their conditions hold, every
	/// frame, while the menu is not open. The conditions come from the clocks in tutorialTimers,
	/// the achievements and the jump-out bar fill.
	/// </summary>
	private void ManageTutorial()
	{
		// The first tutorial appears 2 s after load while achievement 18 is still 0.
		if (Time.timeSinceLevelLoad > 2 && localSave.achievements[18].score == 0 && !gameMenu.menuButtonExitMode)
		{
			thc.DisplayTutorial(0, true, false);
		}
        if (tutorialTimers[0] > 0.3f && !gameMenu.menuButtonExitMode)
        {
            thc.DisplayTutorial(1, true, true);
        }
        if (tutorialTimers[1] > 0f && !gameMenu.menuButtonExitMode )
		{
			thc.DisplayTutorial(18, true, false);
		}
		if (tutorialTimers[1] > 1.3f && !gameMenu.menuButtonExitMode)
        {
            thc.DisplayTutorial(2, true, true);
        }
		if (tutorialTimers[1] > 0.4f && !gameMenu.menuButtonExitMode)
		{
			thc.DisplayTutorial(19, true, false);
		}

        // Jump-out bar fill from dom.distance2 with a duration of 1; tutorial 3 only shows once it
        // is above 0.98.
        float d = JumpInMutator(dom.distance2, 1);

        if (tutorialTimers[1] > 0.36f && !gameMenu.menuButtonExitMode && d>0.98f)
        {
            thc.DisplayTutorial(3, true, true);
        }
        if (tutorialTimers[3] > 0.4f && !gameMenu.menuButtonExitMode)
        {
           
        }
        // Needs at least one earlier live ending (achievement 38).
        if (jumpStage == 5 && tutorialTimers[3] > 0.34f && !gameMenu.menuButtonExitMode && localSave.achievements[38].score > 0)
        {

            thc.DisplayTutorial(7, true, true);
        }
      
        if (tutorialTimers[3] > 0.56f && !gameMenu.menuButtonExitMode)
        {
           

        }
        if (tutorialTimers[4] > 0.56f && !gameMenu.menuButtonExitMode)
        {
            thc.DisplayTutorial(16, true, true);


        }
	}


    /// <summary>
    /// Computes both bar fills from meter time over the cart's hop-in and jump-out times and swaps
    /// the bar texture and sign when a fill crosses multipliers.redBarTreshold. With HopInTime 1,
    /// hopInTimeMultiplier 1.2 and 0.6 s elapsed, the ramp curve is read at 0.5.
    /// </summary>
    void UpdateNowSignInfo()
    {
        		num1 = this.JumpInMutator(this.jumpInMeterTimer, this.mainCartElement.HopInTime * this.mainCartElement.hopInTimeMultiplier);
		 num2 = this.JumpInMutator(this.jumpOutMeterTimer, this.mainCartElement.JumpTime * this.mainCartElement.jumpOutTimeMultiplier);


		// Rising over the threshold shows sign 13 and the hot texture once.
		if (this.num1 > this.multipliers.redBarTreshold && !this.spacemashingColldown && this.jumpStage == 2)
		{
			this.spacemashingColldown = true;
			this.menuItems.SignTick2(13);
			this.jumpingBar.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", this.barTexture[1]);
		}
		else if (this.num1 < this.multipliers.redBarTreshold && this.spacemashingColldown && this.jumpStage == 2)
		{
			this.spacemashingColldown = false;
			this.jumpingBar.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", this.barTexture[0]);
		}
		// The jump-out check stops once the jump-out tap is registered, so the texture then stays
		// put.
		if (this.num2 > this.multipliers.redBarTreshold && !this.spacemashingColldown && this.jumpStage == 4 && !this.jumpOutPressed)
		{
			this.spacemashingColldown = true;
			this.menuItems.SignTick2(13);
			this.jumpingBar.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", this.barTexture[1]);
		}
		else if (this.num2 < this.multipliers.redBarTreshold && this.spacemashingColldown && this.jumpStage == 4 && !this.jumpOutPressed)
		{
			this.spacemashingColldown = false;
			this.jumpingBar.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", this.barTexture[0]);
		}


    }

    /// <summary>
    /// Turns the wheel-ride and near-crash events raised by NCrash into stunt scores, signs and
    /// achievements, only while flying before landing; each event flag is cleared here so it scores
    /// once.
    /// </summary>
    void ManageNearCrashAndWheels()
    {
        if (jumpStage == 5 && !eagleHasLanded)
        {
            if (NCrash.wheelRideEvent)
            {
                st.stuntSuperHot.ComputeWheelRide(NCrash.wheelRideTimer);
                NCrash.WheelsReset();
                menuItems.SignTick(19);
                // A wheel ride adds 1.3 to st.oldtime and counts achievement 7.
                st.oldtime += 1.3f;
                NCrash.wheelRideEvent = false;
                localSave.achievements[7].score++;
            }

            if (NCrash.nearCrashEvent)
            {
                st.stuntSuperHot.ComputeNearCrash();
                // A near crash adds that stunt's multiplier to the stash and counts achievement 2.
                st.multipierStash += st.pointsForStuntsOnce[14].y;
                NCrash.nearCrashEvent = false;
                st.stuntSuperHot.danger = true;
                NCrash.CrashReset();
                localSave.achievements[2].score++;
                menuItems.SignTick(3);

            }

        }
    }
	/// <summary>
	/// Frame logic for the whole run: bar fills and signs, drag and pitch torque at jumpStage 5,
	/// fuel and rocket timers, hop and landing detection, the goodbye transitions, hero animation
	/// steps and the camera. Most blocks check jumpStage themselves, and several read values that
	/// later blocks of this method or FixedUpdate refresh.
	/// </summary>
	void Update()
	{

		if(GetComponent<Rigidbody>() == null)
		{
			return;
		}

		// Ground contact only builds up while the cart is nearly still.
		if (GetComponent<Rigidbody>().velocity.magnitude > 1)
			touchGroundTimer = 0;

		if (jumpStage < 5 && jumpStage > 0)
			dom.UpdateDistance(transform.position);

        cartAnimTimer = Mathf.Clamp01(cartAnimTimer - Time.deltaTime * 0.5f);
		if (jumpStage < 5 || NCrash.wheel1.ON || NCrash.wheel2.ON)
		{

			cartAnimTimer += Time.deltaTime * 8f;


		}



		float counterSpeedX = 1;
		// Element 28 in state 1 makes the idle animation run six times faster.
		if (localSave.cartElementStates[28] == 1)
		{
			counterSpeedX = 6;
		}
        else

		{
			counterSpeedX = 1;
		}

        cartAnimTimer = Mathf.Clamp01(cartAnimTimer);

        
		// Speed times cartAnimSpeedMult, the 0..1 weight and the element factor; speed 10,
		// multiplier 0.1, weight 1 and factor 1 give 1.
		cartAnimController.GetComponent<Animation>()["idle"].speed = debugMagnitude * multipliers.cartAnimSpeedMult * cartAnimTimer * counterSpeedX;
        // Speed 50 with coinLineSpacingMultMult 2 gives 1 + 50 * 2 * 0.01 = 2.
        multipliers.coinLineSpacingMult = 1 + debugMagnitude * multipliers.coinLineSpacingMultMult * 0.01f;



		// With thrust, drag is (acceleration * rocketThrustDragMult * 0.001) ^
		// rocketThrustDragPow, and the torque factor is 1 - (sqrt(acceleration *
		// rocketTorqueDeminisher * 0.01) + rocketTorqueDeminisherConstant). For 2000, 0.005 and
		// 0.1 that is 1 - (0.316 + 0.1) = 0.584; without thrust the factor is 1.
		if(jumpStage == 5)
		{
			dragFromRocket = 0;
			rocketThrustAngleDragPenalty = 0;
			if(nitro > 0 || rocketTimer > 0)
			{
				dragFromRocket = Mathf.Pow(mainCartElement.bonusToRocketAcceleration * multipliers.rocketThrustDragMult *0.001f, multipliers.rocketThrustDragPow);
				rocketThrustAngleDragPenalty = mainCartElement.bonusToRocketAcceleration * multipliers.rocketTorqueDeminisher * 0.01f;
				rocketThrustAngleDragPenalty = Mathf.Sqrt(rocketThrustAngleDragPenalty);
				rocketThrustAngleDragPenalty += multipliers.rocketTorqueDeminisherConstant;
			}
			rocketThrustAngleDragPenalty = 1 - rocketThrustAngleDragPenalty;
		}


        if (jumpStage == 5)
            boosterRatio.Update();
        else
            boosterRatio.Reset();


		// Batch 26 shows once a bar is more than half full during its window.
		if (precentSpaceMashing.x > 0.5f && jumpStage == 2 )
		{
			sbm.batch[26].isOn = true;
		}
		else if(precentSpaceMashing.y > 0.5f && jumpStage == 4)
		{
			sbm.batch[26].isOn = true;
		}
		else
		{
			sbm.batch[26].isOn = false;
		}




        // A wheel ride gives half friction, both wheels down give full friction and none gives 0.
        if (NCrash.wheelRideOn)
            wheelFriction = 0.5f;
        else if (NCrash.wheel1.ON && NCrash.wheel2.ON)
            wheelFriction = 1f;
        else
            wheelFriction = 0f;



		positionOfCart = transform.position;
		// Aerodynamic under 0.1 includes every nose-down angle.
		if(touchDown.newTimer > 0 && jumpStage == 5 && aerodynamic < 0.1f)
		addBackTorqueTimer = addBackTorqueMax;
		else
		addBackTorqueTimer -= Time.deltaTime;
		if (addBackTorqueTimer < 0)
			addBackTorqueTimer = 0;

        if(touchDown.touchTimer > 0.6 && useFreezeRotation)
        {
            transform.rotation = freezeRotation;
        }
        
        if(touchDown.touchTimer <= 0.6)
        {
            useFreezeRotation = false;
        }
		if (touchGroundTimerFreeze <= 0)
			touchGroundTimerFreezeOld = 0;


		// Only the change from 0 to positive sets the touch timer, not every positive frame.
		if (touchGroundTimerFreezeOld == 0 && touchGroundTimerFreeze > 0)
		{
			touchDown.touchTimer = 1;
            
		}


        VectorOfForce = ineria0;
        VectorOfForce = Vector3.Normalize(VectorOfForce);


        angleFromVectorOfForce = Mathf.Acos(Vector3.Dot(transform.eulerAngles.normalized, ineria0.normalized));


        // Lift particles play at a rate of 1.5 times the combined lift weight, capped at 1 first.
        if (jumpStage == 5)
        {
            if ((AreoFactor > 0 || AreoFactorStunt > 0))
            {
                if (!upForceParticle.isPlaying)
                    upForceParticle.Play();
                upForceParticle.emissionRate = Mathf.Clamp01(AreoFactor + AreoFactorStunt) * 1.5f;
            }
            else
            {
                upForceParticle.Stop();
            }
        }
        else
        {
            
            upForceParticle.Stop();
        }

        if(jumpStage != 5)
        {
            upForce = 0;
        }

        if(upForce < 0)
        {
            upForce = 0;
        }


		cartRotation = transform.eulerAngles.x;
		if (cartRotation >= 0 && cartRotation <= 90)
		{
			aerodynamic = cartRotation / 90;
		}

		if (cartRotation >= 270 && cartRotation <= 360)
		{
			aerodynamic = -(1 - (cartRotation - 270) / 90);
		}

		aerodynamicSide = 1- Mathf.Abs(aerodynamic);


		// Checked every frame, so the flag is set in the frame that lands inside the 0.9 to 1.1 s
		// window.
		if (thisJumpTimer > 0.9f && thisJumpTimer < 1.1f)
		{
			
			proneToDisqualification = true;
		}


        if(jumpStage == 5)
        {
            // Speed 40 with cameraFarOutFactor 100 gives 0.4; speeds above the factor give 1.
            inertia0y.rawValue = Mathf.Clamp(debugMagnitude, 0, multipliers.cameraFarOutFactor) / multipliers.cameraFarOutFactor;
            inertia0y.Update(Time.deltaTime);
            gameMenu.microMoves.playerMagnitude = debugMagnitude / 40f;
            gameMenu.microMoves.playerAtmosphere = inertia0y.exitValue;
        }
        else
        {
            gameMenu.microMoves.playerMagnitude = 0f;
            gameMenu.microMoves.playerAtmosphere = 0f;
        }

        tp.SetChunkwisePositionOfPlayer(transform.position.z);

        magnituder.rawValue = debugMagnitude;
        magnituder.Update(Time.deltaTime);
        NCrash.cartMagnitudeY = Mathf.Abs(ineria0.y);


        NCrash.cartMagnitude = debugMagnitude;
		// Batch 28 shows in the shop once a high score above 1 exists.
		if (shoppe.gameState == 0 && localSave.highScoreSlot.score > 1)
        {
            sbm.batch[28].isOn = true;
        }
        else
        {
            sbm.batch[28].isOn = false;
        }


        pp.Update();


		// If a full second of meter time passes with that bar's fill still under 0.01, the bar
		// fade is scheduled, and the failed flag stops it from being scheduled again.
		if (jumpInMeterTimer > 1f && precentSpaceMashing.x < 0.01f)
			if (jumpingOutTimerToFadeOutBar == 0 && !jumpinFailed)
			{
				jumpinFailed = true;
				jumpingOutTimerToFadeOutBar = 0.8f;
			}

		if(jumpOutMeterTimer > 1f && precentSpaceMashing.y < 0.01f)
	if(jumpingOutTimerToFadeOutBar == 0 && !jumpOutFailed)
        {
            jumpingOutTimerToFadeOutBar = 0.8f;
            jumpOutFailed = true;
        }


    if (positionLocked) 
  		  transform.position = new Vector3(transform.position.x, transform.position.y, lockedZ);
        touchDown.speed = mainCartElement.angularTouchdownSlowdownSpeed;
        if (NCrash.wheel1.ON || NCrash.wheel2.ON)
        {
            touchDown.Update(true, ref sm);
        }
        else
            touchDown.Update(false, ref sm);

        // The swipe fill reaches exactly 1 only when it clamps at full, or on PC where it is
        // preset; this branch runs once per run.
        if (precentSpaceMashing.z == 1 & jumpStage == 1 && !swipeBoostOn)
	    {
		    swipeBoostOn = true;

			jumpingBarContainer.GetComponent<Animation>().Play("hit srong");
		    jumpingBar.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", barTexture[1]);
		    agsa.isOn = false;
			if (!metaConfig.PC)
			{
				hub.Shine(78);
				goodBarHit.Play();
			}

       
        }




        // Stages 0 and 1 reapply the running physics every frame, so the half-second start drag
        // ends as soon as thisSessionTime passes 0.5.
        if (jumpStage == 0 || jumpStage == 1)
		{
			UpdateRigidbodyParamsAfterJumpStageChange();
		}

		// Achievement 33 gathers total play minutes in maxScore, and achievement 4 gathers minutes
		// in the air at jumpStage 5.
		localSave.achievements[33].maxScore += Time.deltaTime / 60;
		if(jumpStage == 5 && !NCrash.wheel1.ON && !NCrash.wheel2.ON )
		{
			localSave.achievements[4].score += Time.deltaTime / 60;
		}


        if (jumpStage == 5)
		{
            if (NCrash.wheel1.ON || NCrash.wheel2.ON)
			{

				// Landing during a stunt marks it sloppy; landing after a finished stunt with
				// nullifyTimer still running counts achievement 8.
				if (st.stuntState != 0)
				{
					st.sloppy = true;

				}
                else if (st.stuntSuperHot.nullifyTimer > 0)
                {
                    st.stuntSuperHot.nullifyTimer = 0;

                    if (st.stuntState == 0)
                    {
                        localSave.achievements[8].score++;
                    }
                }

                st.stuntSuperHot.nullifyTimer = 0;
			}
			
		}

        ManageNearCrashAndWheels();

      

        NCrash.checkForNearCrash();
        NCrash.checkForWheelRide();
        NCrash.UpdateWheelBounceSound(ref sm);

        // Escape toggles the menu and R restarts the run directly.
        if (Input.GetKeyDown(KeyCode.Escape))
		{
			MenuClick();
		}







        if (Input.GetKeyDown(KeyCode.R))
        {
            ResetLevel();
        }

        if (jumpStage < 5 && jumpStage > 0)
            UpdateNowSignInfo();

        freezeInputTimer -= Time.deltaTime;
		
        ManageTutorial();

		// Each started tutorial clock runs on; a clock at 0 stays off.
		for (int i = 0; i < tutorialTimers.Length; i++)
		{
			if (tutorialTimers[i] > 0)
			{
				
				tutorialTimers[i] += Time.deltaTime;
			}



		}

        	
		if (!wingAllowed && NCrash.wheel1.ON || NCrash.wheel2.ON){
			wingAllowed = true;
		}
        
        UpdateNearCrash();

        NitroButtonUpdate();

		ineria0 = GetComponent<Rigidbody>().velocity;

        // oldYpos.x still holds last frame's drop, so below -0.03 means the cart rose more than
        // 0.03 units between those frames. Together with no wheel contact, wingAllowed, more than
        // 1 s of session and no landing, this counts as a hop.
        if (oldYpos.x > 0.05f)
        {

        }
        else if (oldYpos.x < -0.03f && wingAllowed && thisSessionTime > 1)
		 if (!NCrash.wheel1.ON)
		 if (!NCrash.wheel2.ON)
			 if(eagleHasLanded == false)
        {
			hops++;
			st.oldtime = 0;
			if (hops > 0)
			{
			    menuItems.SignTick(1);
				localSave.achievements[6].score += 1;
				wingAllowed = false;
					
			}


				// The hop starts a wing boost of wingTime seconds, and wingAllowed stays off until
				// a wheel touches.
				touchGroundTimer2CoolDown = 1.7f;
				wingAllowed = false;
			  wingTimer = mainCartElement.wingTime;
         
			
        }


		wingTimer -= Time.deltaTime;

		if (wingTimer > 0 && jumpStage == 5)
		{
			wingPowerOn = true;
		}
		else
		{
			wingPowerOn = false;
		}


		if (wingPowerOn)
		{
			flyStar.enableEmission = true;
		}
		else
		{
			flyStar.enableEmission = false;
		}

		thisSessionTime += Time.deltaTime;

      



        // The restart from menu code 1001 lands here 0.1 s later.
        if (restartLevelTimer > 0)
        {
            restartLevelTimer -= Time.deltaTime;
        }
        if (restartLevelTimer <= 0 && restartLevelTimer > -666)
        {
            restartLevelTimer = -1000;

            ResetLevel();
			if (me.action)
				me.fadeToAir = true;
			  
        }
		if(swipeEnabled)
			swipeForce += swiping.XSCROLL * Time.deltaTime;

		// Fill is swipeForce / bootSwipeMax clamped to 0..1; with bootSwipeMax 200 and 50
		// gathered, fill 0.25 gives offset 0.75 * 0.45 = 0.3375.
		if (swipeEnabled && !metaConfig.PC)
		{
            float swipeFill = Mathf.Clamp(swipeForce / mainCartElement.bootSwipeMax, 0f, 1f);
            float barOffset = (-swipeFill + 1f) * jumpingbarMax;
			jumpingBar.GetComponent<Renderer>().materials[1].SetTextureOffset("_MainTex", new Vector2(barOffset,0));
			precentSpaceMashing.z = swipeFill;
         

			
        }



        UpdateMenuOrders();


		totalTime += Time.deltaTime;
		if (criticalSignTimer >= 0)
			criticalSignTimer -= 1 * Time.deltaTime;
		if (criticalSignTimer < 0 && criticalSignTimer != -666) {
			criticalSignTimer = -666;
			GameObject.Find("SignMain").SendMessage("Fade");
		}

		if (disDebug)
		{
			disDebug = false;
			Disqualify();
		}

		// Disqualify clears the flag right after, so it fires once.
		if (transform.position.z > markerMeasure.transform.position.z && proneToDisqualification)
		{
			Disqualify();
			proneToDisqualification = false;
		}




        // Camera magnitude fades out with altitude: at stratophereStrength 1 it is 0.
        magCam.magnitude = (1 - stratophereStrength) * debugMagnitude;
        checkForOldCameraLocation();
        if (gameState == 666)
            gameState = 0;



        // UpdateColorize ignores its argument and changes gameMenu.colorizeTimer on each call, so
        // these nine calls move that timer nine steps per frame; changing the count changes the
        // menu fade speed.
        UpdateColorize(colorize.Background[0]);
        UpdateColorize(colorize.Background[1]);
        UpdateColorize(colorize.Ground[0]);
        UpdateColorize(colorize.Ground[1]);
        UpdateColorize(colorize.Cart[0]);
        UpdateColorize(colorize.Cart[1]);
        UpdateColorize(colorize.Cart[2]);
        UpdateColorize(colorize.Cart[3]);
		UpdateColorize(colorize.Cart[4]);





        // x becomes this frame's drop and y the new height; heat z grows by frictionTreshold *
        // frame time * drop and cools 6.5 per second, floored at 0. Dropping 0.5 units in a 0.02 s
        // frame with frictionTreshold 20 adds 0.2 and cools 0.13.
        oldYpos.x = oldYpos.y - transform.position.y;
        oldYpos.y = transform.position.y;
        oldYpos.z += mainCartElement.frictionTreshold * Time.deltaTime * oldYpos.x;

        if (oldYpos.z > 0)
            oldYpos.z -= (Time.deltaTime * 6.5f);

        if (oldYpos.z < 0)
            oldYpos.z = 0;

        // Offset is 0.51 - heat / 10 minus a random 0 to 0.099 times heat; the fire shows at 0.4
        // or less, so heat 1.1 already gives at most 0.40 and shows it.
        float fireOffsetY = 0.51f - (oldYpos.z / 10) - UnityEngine.Random.Range(0, 100) / 1000f * oldYpos.z;
        if (fireOffsetY < 0) fireOffsetY = 0;

        frictionFireObject.GetComponent<Renderer>().materials[0].SetTextureOffset("_MainTex", new Vector2(0, fireOffsetY));

        if (fireOffsetY > 0.4f)
        {
            frictionFireObject.GetComponent<Renderer>().enabled = false;
        }
        else
        {
            frictionFireObject.GetComponent<Renderer>().enabled = true;
            if(!eneteredAtmosphereOnThisSession)
            {
                eneteredAtmosphereOnThisSession = true;
                localSave.achievements[14].score++;
            }
          

        }

        // With stratosphereHeight 1000, height 250 gives 0.75 and heights above 1000 give 0.
        stratophereStrength =1 -  transform.position.y / mainCartElement.stratosphereHeight;
        if (stratophereStrength < 0)
            stratophereStrength = 0;

		if (jumpStage == 5)
		{
			// The ride counts as landed when ground contact passes endOfRideTimer or smoothed
			// speed drops under 0.8, but only once rocket time is under 0.01 s and nitro under
			// 0.2.
			if (touchGroundTimer > mainCartElement.endOfRideTimer || magnituder.exitValue < 0.8f )
			{
				if(rocketTimer < 0.01f && nitro < 0.2f){
				eagleHasLanded = true;
				me.fadeToAir = true;
				st.END();
				st.StuntStopTimer = 0f;
				}
			}
			
			if (debugMagnitude < 1)
			{
			}
			
		}
		if (eagleHasLanded && jumpStage == 5)
		{
			eagleHasLandedTimer += Time.deltaTime;
		}

		if (magnituder.rawValue < 3 && jumpStage == 5)
		{
			impatienceMeter += Time.deltaTime;
		}
		// After landing, wheel friction climbs by 20000 per second until the goodbye screen fixes
		// it; these are changes to the PhysicMaterial, so every collider using it follows.
		if (eagleHasLanded && !goodbyeMenu.on)
		{
			
			dragForce = GetComponent<Rigidbody>().drag;
			shoppe.RocketOff();
			fueltankNitroAvailable = false;
			wheels.staticFriction += 20000 * Time.deltaTime;
			wheels.dynamicFriction += 20000 * Time.deltaTime;
		}

		else if (goodbyeMenu.on)
		{
			wheels.staticFriction = 9999;
			wheels.dynamicFriction = 9999;
		}

		// The ride ends with both wheels down once ground contact passes rideEndTime or smoothed
		// speed drops under 0.5; the cart is pinned in z, scores are written as a live ending and
		// jumpStage becomes 6.
		if (!goodbyeMenu.on)
			if (jumpStage == 5)
				if (NCrash.wheel1.ON & NCrash.wheel2.ON)
				{
			
					if (touchGroundTimer > mainCartElement.rideEndTime || magnituder.exitValue < 0.5)
					{

						goodbyeMenu.on = true;
						sbm.batch[31].isOn = true;

						positionLocked = true;
						lockedZ = transform.position.z;

						GetComponent<Rigidbody>().drag = 1;
						wheels.staticFriction = 9999;
						wheels.dynamicFriction = 9999;
						SetDataInGoodByeScreen(true);
						gameMenu.menuButtonVisible = false;
						GameObject.Find("SignMain").SendMessage("SetMenuButton", 3);
						GameObject.Find("ScriptContainer").SendMessage("SetCounterState", 1);
						scripter.SendMessage("MoveCounters", 3);
						jumpStage = 6;



						// jumpStage is already 6, so the camera move goes to the landed camera
						// when gameState is 0 or 1.
						CamInterpolationEvent();
						GameObject.Find("girl03").SendMessage("END");
						counterB.moneySigns.ison = true;
						counterB.moneySigns.earnedMoney.transform.position = new Vector3(1, 1, 0);
						counterB.moneySigns.totalMoney.transform.position = new Vector3(1, 1, 0);
						counterB.moneySigns.earnedStars.transform.position = new Vector3(1, 1, 0);
						counterB.moneySigns.totalStars.transform.position = new Vector3(1, 1, 0);
						counterB.moneySigns.stuntScore.transform.position = new Vector3(1, 1, 0);
						counterB.moneySigns.flips.transform.position = new Vector3(1, 1, 0);
						counterB.moneySigns.Tick();
						achs.ignition = true;




					}
				}
		// A crash (jumpStage 7) opens the goodbye screen with alive false, so no high score is
		// recorded.
		if (!goodbyeMenu.on && jumpStage == 7)
		{
			goodbyeMenu.on = true;
			sbm.batch[31].isOn = true;
			SetDataInGoodByeScreen(false);
			gameMenu.menuButtonVisible = false;
			GameObject.Find("SignMain").SendMessage("SetMenuButton", 3);
			GameObject.Find("ScriptContainer").SendMessage("SetCounterState", 1);
			scripter.SendMessage("MoveCounters", 3);
			counterB.moneySigns.ison = true;
			counterB.moneySigns.Tick();

		}

// CleanupAfterSessionIsOver sets this flag; it is consumed here by moving the counters to position
// 4.
if (goodbyeMenu.clicked)
{
	goodbyeMenu.clicked = false;
	scripter.SendMessage ("MoveCounters", 4);

}
       
		
		

		debugMagnitude = GetComponent<Rigidbody>().velocity.magnitude;

		

		// Drag is clamped to 0..666: wheelFriction * bonusToDynamicFriction *
		// wheelFrictionMultiplier, plus (dragMultipier * speed) ^ dragMagnitudeMathfPow, plus
		// rocket drag, plus 10 per second of impatience. Speed 50, 0.01 and power 2 give 0.25, and
		// 0.5 s of impatience adds 5.
		if(jumpStage == 5 && !eagleHasLanded)
		{
			thisJumpTimer += Time.deltaTime;
			
			GetComponent<Rigidbody>().drag = 0;
			GetComponent<Rigidbody>().drag = Mathf.Clamp
				(
					wheelFriction * mainCartElement.bonusToDynamicFriction * multipliers.wheelFrictionMultiplier
					+  Mathf.Pow(multipliers.dragMultipier * debugMagnitude,multipliers.dragMagnitudeMathfPow)
					+ dragFromRocket
	                + impatienceMeter * 10,

					0,666);
		}


		touchGroundTimer2old = touchGroundTimer2;
		if (touchGroundTimer2CoolDown > 0)
			touchGroundTimer2CoolDown -= Time.deltaTime;
        if (touchGroundTimer2 > 0)
            touchGroundTimer2 -= Time.deltaTime * touchGroundTimer2Speed;


        // Fires on the frame touchGroundTimer2 drops from positive to below 0, and only when the
        // 1.7 s cooldown has run out.
        if (touchGroundTimer2old > 0 && touchGroundTimer2 < 0 &&   touchGroundTimer2CoolDown < 0.01f)
        {
            touchGroundTimer2CoolDown = 1.7f;
            CrashIfStuntPerformed();
            
        }



        if (touchGroundTimer > 0)
			touchGroundTimer -= Time.deltaTime * 1.8f;
		if (touchGroundTimerFreeze > 0)
			touchGroundTimerFreeze -= Time.deltaTime * 1.8f;

		if (touchGroundTimerFreeze < 0)
			touchGroundTimerFreeze = 0;

		

		if (GetComponent<Rigidbody>().velocity.magnitude < 1)
			if (jumpStage == 6)
				if (!goodbyeMenu.on)
					if (eagleHasLanded)
		{
			scripter.SendMessage("MoveCounters", 3);
			goodbyeMenu.on = true;

		}

		if (rocketTimer > 0)
			rocketTimer -= Time.deltaTime;
		// The first frame rocketTimer goes negative clamps it to 0, hides the fire and makes the
		// nitro tank available; later frames skip this because 0 is not below 0.
		if (rocketTimer < 0)
		{
			rocketTimer = 0;
            hub.HideAllFire();

            fueltankNitroAvailable = true;
			NitroButtonUpdate();
		}




       

        UpdateShop();

		thisRotation = transform.rotation;
		distToGround = GetComponent<Collider>().bounds.extents.y;
		rotation1 = GetComponent<Rigidbody>().rotation;
		CameraUpdate();


		// Drains 50 per second, so a boost of 50 lasts about one second after the swipe boost
		// starts.
		if (feetInitialBoost > 0 && jumpStage > 0)
            if (swipeBoostOn)
                feetInitialBoost -= feetInitialBoostStartValue * Time.deltaTime;


        cartSpeed = -GetComponent<Rigidbody>().velocity.z;

		if (jumpStage == 5)
		{
			// On PC the vertical axis adds pitch torque next to the on-screen buttons; both are
			// scaled by turning speed, cartAngleTorqueMultiplier and the thrust penalty.
			if(metaConfig.PC)

			{
				float keyboardTorque = Input.GetAxis("Vertical") * mainCartElement.bonusToTurningSpeedGlobal * Time.deltaTime * multipliers.cartAngleTorqueMultiplier * rocketThrustAngleDragPenalty;
				GetComponent<Rigidbody>().AddTorque(new Vector3(keyboardTorque, 0, 0));
			}
            

                GetComponent<Rigidbody>().AddTorque(GameManager.instance.buttonRotationManager.finalForce * mainCartElement.bonusToTurningSpeedGlobal * Time.deltaTime * multipliers.cartAngleTorqueMultiplier * rocketThrustAngleDragPenalty, 0, 0);

               
		











			// Pulls the pitch by addBackTorqueTimer times addBackTorqueMultiplier while that timer
			// runs.
			GetComponent<Rigidbody>().AddTorque(addBackTorqueTimer * multipliers.addBackTorqueMultiplier, 0, 0f);





		}



		// Speed thresholds step the walk into faster runs: above 2.1 gives Run1, above 4.5 Run2
		// and above 8 Run3. A jump-in tap or marker sets 9 for JumpInTheCart, and Marker-JUMP sets
		// 11.
		if (animCounter == 2 && cartSpeed > 2.1f)
		{
			animCounter += 1;
		}

		if (animCounter == 4 && cartSpeed > 4.5f)
		{
			animCounter += 1;

		}



		if (animCounter == 6 && cartSpeed > 8f)
		{
			animCounter += 1;

		}

		hero.UpdateFeetSpeed(cartSpeed);
		if (animCounter == 1)
		{
			hero.Walk();
			animCounter += 1;

		}

		if (animCounter == 3)
		{
			hero.Run1();
			animCounter += 1;

		}
		if (animCounter == 5)
		{
			hero.Run2();
			animCounter += 1;

		}
		if (animCounter == 7)
		{
			hero.Run3();
			animCounter += 1;

		}



		if (animCounter == 9)
		{
			hero.JumpInTheCart();
			animCounter += 1;

			wanShad.hide = true;
		}

		skyCylinder.transform.position = new Vector3(skyCylinder.transform.position.x, skyCylinder.transform.position.y, dummyCamera.transform.position.z);

		// The jump-in meter runs at stage 2 while activated and at stage 3 until a tap is
		// registered; the jump-out meter runs the same way at stages 4 and 5.
		if ((activateJumpInMeter && jumpStage == 2) || (jumpStage == 3 && !jumpInPressed))
			jumpInMeterTimer += Time.deltaTime;
		if ((activateJumpOutMeter && jumpStage == 4) ||  (jumpStage == 5 && !jumpOutPressed))
			jumpOutMeterTimer += Time.deltaTime;

		if (jumpStage == 2 || jumpStage == 3)
		{
			TakeCareOfJumpIn();

		}

		// At difficulty 0 the jump-out bar keeps updating during the ride.
		if (jumpStage == 4 || (jumpStage == 5 && difficulty == 0))
		{
			TakeCareOfJumpOut();
		}


		if (jumpStage == 0 && shopState == -1)
		{
			MoveForthAndBackTick();
			MoveForthAndBack();

		}

		if (isMovingTimer > 0f && isMovingTimer < 1)
		{
			
			isMovingTimer = isMovingTimer + isMovingTimerSpeed * Time.deltaTime;
			// The easing progress becomes an index from 0 to 999; timer 0.5 asks for value 500.
			TrigonometricManager.instance.GetFloatWalking(new Vector2(0, Mathf.Clamp(isMovingTimer * 1000, 0, 999)));
			isMovingValue = trigonWalking;
			


		}
		else
		{
			isMovingTimer = -1;
		}


        if (jumpingOutTimerToFadeOutBar > 0)
            jumpingOutTimerToFadeOutBar += Time.deltaTime * 1;

        // The fade clip is queued only after the ride has started.
        if (jumpingOutTimerToFadeOutBar > 1 && !jumpingBarContainer.GetComponent<Animation>().IsPlaying("fade down") && jumpStage > 4)
            jumpingBarContainer.GetComponent<Animation>().PlayQueued("fade down");
        if (jumpingOutTimerToFadeOutBar > 1.2f && jumpingBarContainer.GetComponent<Animation>().IsPlaying("fade down"))
        {
            jumpingOutTimerToFadeOutBar = 0;
            jumpingBar.GetComponent<Renderer>().enabled = false;

        }

        if (jumpStage != 7)

		{
          
            // The hero follows the cart until a crash, when Crashed places it on the ground.
            heroContainer.transform.position = rotatorro.transform.position;
			heroContainer.transform.rotation = rotatorro.transform.rotation;


		}

		UpdateShop();




		if (jumpStage == 7)
		{
			GetComponent<Rigidbody>().drag = 99999;
		}

		// After the ride, any wheel contact brakes the cart hard.
		if (jumpStage > 5)
		{
			if (NCrash.wheel1.ON  || NCrash.wheel2.ON)
			{
				GetComponent<Rigidbody>().drag = 9999;
				wheels.dynamicFriction = 9999;
				wheels.staticFriction = 9999;
			}





		}





    }

	/// <summary>
	/// Receives the easing value that Update copies into isMovingValue.
	/// </summary>
	public void SetTrigonWalking(float value)
	{
		trigonWalking = value;
	}

	public void ResetJumstageToZero()
	{
		jumpStage = 0;
	}

	/// <summary>
	/// At jumpStage 2 the fill comes from the ramp curve at dom.distance1 and is kept in
	/// precentSpaceMashing.x; otherwise the kept value is returned, so the bar freezes after the
	/// tap. A fill of 0.8 gives offset 0.2 * 0.45 = 0.09.
	/// </summary>
	public float getForBar()
	{
        float fill = this.JumpInMutator(this.dom.distance1, 1f);
        if (this.jumpStage == 2)
        {
            this.precentSpaceMashing.x = fill;
        }
        else
        {
            fill = this.precentSpaceMashing.x;
        }
		return (-fill + 1f) * jumpingbarMax;
	}

	/// <summary>
	/// At jumpStage 4 before the tap the fill comes from the ramp curve at dom.distance2 and is
	/// kept in both jumpOutAmount2 and precentSpaceMashing.y; otherwise the value kept in
	/// jumpOutAmount2 is returned.
	/// </summary>
	public float getForBar2()
	{
        float fill = this.JumpInMutator(this.dom.distance2, 1f);
        if (this.jumpStage == 4 && !this.jumpOutPressed)
        {
            this.jumpOutAmount2 = fill;
            this.precentSpaceMashing.y = fill;
        }
        else
        {
            fill = this.precentSpaceMashing.y;
            fill = this.jumpOutAmount2;
        }
		return (-fill + 1f) * jumpingbarMax;
	}

	public void TakeCareOfJumpIn()
	{

	
		GetJumpInBonus();

      

        float barOffset = getForBar();

		DebugForbar = barOffset;
		jumpingBar.GetComponent<Renderer>().materials[1].SetTextureOffset("_MainTex", new Vector2(barOffset, 0));




	}
	public void TakeCareOfJumpOut()
	{
		GetJumpOutBonus();
		float barOffset = getForBar2();
		DebugForbar = barOffset;
		jumpingBar.GetComponent<Renderer>().materials[1].SetTextureOffset("_MainTex", new Vector2(barOffset, 0));

	}

	/// <summary>
	/// Starts the run without the marker, tutorial and bar setup that PushCart2 does, and notifies
	/// the scripter of the new game state directly.
	/// </summary>
	public void PushCart()
	{

		if (!gameMenu.menuButtonExitMode && !tuts.counter.on)
		{
			jumpStage = 1;
			gameState = 1;
			animCounter = 1;
			GameObject.Find("SignMain").SendMessage("Fade");
			scanForChange = true;
			scripter.SendMessage("GameStateSet", gameState);
			scripter.SendMessage("setOldGamestateToZero");
			EnterShop10();

		}





    }


	/// <summary>
	/// Starts the run from the push input, unless the menu, a tutorial counter, the input freeze or
	/// the first-jump tap lock blocks it. The marker refresh, the rocket lookup, the cart element
	/// processing and the boost reset run either way.
	/// </summary>
	public void PushCart2()
	{
		dom.UpdateMarkers();
		localSave.WhatRocketWeHaveToCart();
		sbm.orderNo = 0;

		if (!gameMenu.menuButtonExitMode && !tuts.counter.on && freezeInputTimer < 0.1f && !freezeJumpTapBool)
		{
			st.UpdateStuntspeedData();
			st.ManageStuntButtonsVis();
			

			jumpStage = 1;
			gameState = 1;
			animCounter = 1;
			GameObject.Find("SignMain").SendMessage("Fade");
            scanForChange = true;
			EnterShop10();

            // Touch devices show the swipe bar; PC skips it and presets a full swipe fill.
            if (!metaConfig.PC)
            {
                isJumpinBarOn = true;
                jumpingBar.GetComponent<Renderer>().enabled = true;
                jumpingBarContainer.GetComponent<Animation>().Play("enter", PlayMode.StopAll);
                GameObject.Find("SignMain").SendMessage("FadeIn");
                agsa.isOn = true;
            }

            else
            {
                precentSpaceMashing.z = 1f; 
            }
			



            menuItems.SignTick(7);

			swipeEnabled = true;
			// Starts tutorial clock 0.
			tutorialTimers[0] = 0.1f;
            sm.SlideSounds();
			me.fadeOutAir = true;
			me.fadeToAir = false;

		}


		localSave.SendCartArrToDatabaseForProcessing();
        feetInitialBoost = mainCartElement.bonusToRunningSpeedBoost;

		




	}

	/// <summary>
	/// The first ground contact of a run clears the friction heat. Above a touch timer of 0.6 the
	/// rotation drag value becomes infinite; otherwise it is at least bonusToTurningDrag.
	/// </summary>
	public void ManageTouchingGroundAndAngularDrag()
	{
		if (touchGroundTimer > 0 && !touchedGroundForTheFirstTime)
		{
			touchedGroundForTheFirstTime = true;
			oldYpos.z = 0;

		}
		if (touchDown.touchTimer > 0)
		{
			if (touchDown.touchTimer > 0.6f)
				touchDownDragRotTimerThis = Mathf.Infinity;
			else
				touchDownDragRotTimerThis = 0;
		}
		else
			touchDownDragRotTimerThis = 0; 

		if (touchDownDragRotTimerThis < mainCartElement.bonusToTurningDrag)
			touchDownDragRotTimerThis = mainCartElement.bonusToTurningDrag;
	}


    /// <summary>
    /// Physics step: turns taps into jump-in and jump-out presses, then builds one force vector
    /// from running force, gravity terms, lift, rocket, nitro and wing forces for the current
    /// jumpStage and applies it once. Stages 3 and 4 also push directly, without the time scaling.
    /// </summary>
    private void FixedUpdate()
    {
		
        if (GetComponent<Rigidbody> () == null) {
			return;
		}


		
        ManageTouchingGroundAndAngularDrag();

		bool tap = false;
		// A real tap needs space, a touch or an artificial tap while the menu and tutorial counter
		// are closed, input is not frozen and the first-jump tap lock is off.
		if (Input.GetKey(KeyCode.Space) || Input.touchCount > 0 || artificialTap)
			if (!gameMenu.menuButtonExitMode && !tuts.counter.on && freezeInputTimer <= 0 && !freezeJumpTapBool)
			{
				tap = true;
				artificialTap = false;
			}

		// While the tap lock is on, only an artificial tap gets through.
		if (artificialTap  && freezeJumpTapBool)
		{
			tap = true;
			artificialTap = false;
		}
       
		
        if (gotDisqualified)
        {
            gameMenu.disqualifyTimer += Time.fixedDeltaTime;
        }

		// At time scale 0 FixedUpdate stops being called, so the disqualify timer stays just past
		// disqualifyTime until OnGUI resets the level.
		if (gameMenu.disqualifyTimer > gameMenu.disqualifyTime)
		{
			Time.timeScale = 0;
		}
		
		
		
		Vector3 vectorForFixedUpdate = new Vector3(0, 0, 0);
		if (tap)
		{
			// A tap during the jump-in window freezes the bar fill and moves to jumpStage 3.
			if (tap && jumpStage == 2)
			{
				float barOffset = getForBar();
				jumpStage = 3;
                animCounter = 9;
				GetJumpInBonus();
				walkingBooster = new Vector3(0, 0, -barOffset*mainCartElement.bonusToRunningSpeedIn);
				TakeCareOfJumpIn();
				
				
				// Offsets under 0.3, meaning a fill above about 0.33, play the strong hit.
				if (barOffset < 0.3)
					jumpingBarContainer.GetComponent<Animation>().Play("hit srong");
				else if (barOffset < 2.3)
					jumpingBarContainer.GetComponent<Animation>().Play("hit medium");
				else
					jumpingBarContainer.GetComponent<Animation>().Play("hit weak");
				isJumpinBarOn = false;
				jumpingOutTimerToFadeOutBar = 0.7f;
				jumpinFailed = true;
				GameObject.Find("SignMain").SendMessage("Fade");
				scanForChange = true;
				activateJumpInMeter = false;
				wanShad.hide = true;
				jumpInPressed = true;

				// A fill above the red threshold gets the shine and particle reward.
				if (num1 > multipliers.redBarTreshold)
				{
					hub.Shine(78);
					goodBarHit.Play();
				}
			}

			// A tap during the jump-out window freezes that bar once; the bonus flag and the
			// pressed flag both block repeats.
			if (tap && jumpStage == 4 && !jumpOutBonusGot && !jumpOutPressed)
			{
				GetJumpOutBonus();
				float barOffset = getForBar2();
				DebugForbar = barOffset;
				isJumpinBarOn = false;
				jumpingBar.GetComponent<Renderer>().materials[1].SetTextureOffset("_MainTex", new Vector2(barOffset, 0));
				TakeCareOfJumpOut();

				jumpingOutTimerToFadeOutBar = 0.7f;
				jumpOutFailed = true;
				GameObject.Find("SignMain").SendMessage("Fade");
				jumpOutPressed = true;
				activateJumpOutMeter = false;
				if (num2 > multipliers.redBarTreshold)
				{
					
					hub.Shine(78);
					goodBarHit.Play();
				}
			}
			

			if (tap && jumpStage == 5 )
			{
			}

			if (tap && jumpStage == 5 && proneToDisqualification )
			{
			}





		}

		



		// Running force is bonusToRunningSpeedConstant plus feetInitialBoost times
		// walkInMultiplier, along -z: 100, 50 and 2 give -200. Before the swipe boost only a fifth
		// of the constant applies, here -20.
		if (jumpStage == 2 || jumpStage == 1)
		{

			vectorForFixedUpdate = new Vector3(0, 0, -mainCartElement.bonusToRunningSpeedConstant - feetInitialBoost * multipliers.walkInMultiplier);
			if (swipeBoostOn == false)
				vectorForFixedUpdate = new Vector3(0f, 0f, -mainCartElement.bonusToRunningSpeedConstant * 0.2f);
			debugAddBeforeJump = vectorForFixedUpdate.z;

		}

		if (jumpStage == 3)
		{
			// Stage 3 pushes directly, so this force is not multiplied by the time and
			// physcicsUpdateMult factors.
			Vector3 newVect = new Vector3(0, 0, -mainCartElement.accelerationAfterHopIn + -mainCartElement.bonusToRunningSpeedIn * multipliers.afterHopinSpeedBoostMultiplier);
			debugAddBeforeJump = newVect.z;
			GetComponent<Rigidbody>().AddForce(newVect);

		}

		if (jumpStage == 4 && jumpOutPressed)
		{
			// The jump-out push is scaled by the average of the three fills; fills 1, 0.5 and 0.9
			// give 0.8.
			float avgPSM = (precentSpaceMashing.y + precentSpaceMashing.x + precentSpaceMashing.z) / 3;
			Vector3 newVect = new Vector3(0, 0, -mainCartElement.bonusToJumpOut * multipliers.jumpOutEnergyMultiplier * avgPSM);
			debugAddBeforeJump = newVect.z;
			GetComponent<Rigidbody>().AddForce(newVect);

		}

		if (jumpStage > 4)
			debugAddBeforeJump = 0;


		// Global gravity goes into the scaled vector, while the running gravity is applied as a
		// separate world-space force.
		if (jumpStage == 1 || jumpStage == 2)
		{
			vectorForFixedUpdate += new Vector3(0, mainCartElement.bonusToPhysicsGravityGlobal, 0);
			debugGravityPush = mainCartElement.bonusToPhysicsGravityAtRunning;
			GetComponent<Rigidbody>().AddForce(new Vector3(0, mainCartElement.bonusToPhysicsGravityAtRunning, 0));
		}

		if (jumpStage == 3)
		{
			vectorForFixedUpdate += new Vector3(0, mainCartElement.bonusToPhysicsGravityGlobal, 0);
			debugGravityPush = mainCartElement.bonusToPhysicsGravityAtRunning;
			// From stage 3 the extra gravity is turned with the cart, so it acts along the cart's
			// own up axis.
			GetComponent<Rigidbody>().AddForce(transform.rotation * new Vector3(0, debugGravityPush, 0));
		}
		if (jumpStage == 4)
		{
			vectorForFixedUpdate += new Vector3(0, mainCartElement.bonusToPhysicsGravityGlobal, 0);
			
			debugGravityPush = mainCartElement.bonusToPhysicsGravityAtHopIn;
			GetComponent<Rigidbody>().AddForce(transform.rotation * new Vector3(0, mainCartElement.bonusToPhysicsGravityAtHopIn, 0));
			
		}
		if (jumpStage == 5)
		{



            // A cart with bonusToFuelAmount under 1 gets 3 more in the gravity term.
            float fuelCoef = 0f;
           
            if (mainCartElement.bonusToFuelAmount < 1f)
                fuelCoef = 3;

            vectorForFixedUpdate += new Vector3(0, 0.1f * multipliers.gravityMultipier * (mainCartElement.bonusToPhysicsGravityGlobal + mainCartElement.bonusToPhysicsGravityAtJumpOut +   fuelCoef), 0);
            // Optional height model: adds atmospherePush minus gravStrength, plus atmosphereBonus
            // times (1 - stratophereStrength), which grows with height.
            if(multipliers.funkyGravityAdjustmentBasedOnHeight)
            {
                vectorForFixedUpdate += new Vector3(0, atmospherePush - gravStrength, 0);
                float oposi = 1 - stratophereStrength;
                vectorForFixedUpdate += new Vector3(0, multipliers.gravityMultipier * (mainCartElement.atmosphereBonus * oposi), 0);
            }
             
			

		// The speed share for wing lift is (speed - 8 - wigforceMinMax.x) /
		// (areoWorkingSpeedTreshold + wigforceMinMax.y), clamped to 0..1; min-max (2, 10),
		// threshold 40 and speed 35 give 25 / 50 = 0.5.
		fractionOfMagnitude =	Mathf.Clamp01( (-8 - mainCartElement.wigforceMinMax.x +  debugMagnitude)/ (multipliers.areoWorkingSpeedTreshold + mainCartElement.wigforceMinMax.y));

            if(mainCartElement.upForce == 0 )
                fractionOfMagnitude = 0;

            float stuntSpeedFraction = Mathf.Clamp01((-8 + debugMagnitude)/ multipliers.areoWorkingSpeedTreshold) ;
            // Wing lift weight is that share times altitude strength times how level the cart is.
            // The square root cuts values under 0.36, and the self-multiply restores the rest: 0.4
            // becomes 0.632, is kept and becomes 0.4 again.
            AreoFactor = fractionOfMagnitude * Mathf.Clamp01(stratophereStrength);
            AreoFactor *= 1 - Mathf.Abs(aerodynamic);
            AreoFactorStunt = stuntSpeedFraction * Mathf.Clamp01(stratophereStrength) *((1 - Mathf.Abs(aerodynamic)) * Mathf.Clamp01(stuntAreodynamicInput) + Mathf.Abs(aerodynamic) * Mathf.Clamp01(stuntAreodynamicInputSide));

            AreoFactor = Mathf.Sqrt(AreoFactor);
            AreoFactorStunt = Mathf.Sqrt(AreoFactorStunt);

            if (AreoFactor < 0.6f)
                AreoFactor = 0;
            if (AreoFactorStunt < 0.6f)
                AreoFactorStunt = 0;

            AreoFactor *= Mathf.Clamp01(AreoFactor);


            AreoFactorStunt = Mathf.Clamp01(AreoFactorStunt);

            // Stunt lift comes from the stunt weight and inputs, wing lift from the wing weight
            // and the cart's upForce. Falling speed is added one to one, so a cart falling at 5
            // gets 5 more lift.
            upForce = AreoFactorStunt * multipliers.areoStunt * (stuntAreodynamicInput +stuntAreodynamicInputSide);
            upForce += AreoFactor * multipliers.wingAreodynamicMultiplier * upForceMultiplier * mainCartElement.upForce + Mathf.Clamp(-ineria0.y, 0, 100000);

			// Friction heat also lifts, scaled by mainCartElement.frictionForce.
			float frictionLift = oldYpos.z * mainCartElement.frictionForce;
			Vector3 liftForce = new Vector3(0, frictionLift + upForce, 0);
			vectorForFixedUpdate += liftForce;

			if (eagleHasLanded)
			{
				vectorForFixedUpdate += new Vector3(0, mainCartElement.bonusToPhysicsGravityAtLanded, 0);
			}
		}

		if (jumpStage == 6)
		{
			vectorForFixedUpdate += new Vector3(0, mainCartElement.bonusToPhysicsGravityGlobal + mainCartElement.bonusToPhysicsGravityAtLanded, 0);
		}

		if (jumpStage == 7)
		{
			vectorForFixedUpdate += new Vector3(0, mainCartElement.bonusToPhysicsGravityGlobal + mainCartElement.bonusToPhysicsGravityAtFail, 0);
			// After a crash the cart link is released and reparented under the backround object.
			linkConstraitCart.on = false;
			linkConstraitCart.transform.parent = GameObject.Find("backround").transform;
			heroContainer.transform.rotation = Quaternion.identity;
		}

		if (rocketTimer > 0)
        {

			// Rocket and nitro thrust both point along the cart's local -z, so they follow its
			// pitch.
			Vector3 rocketThrust = new Vector3(0, 0, -mainCartElement.bonusToRocketAcceleration * multipliers.rocketThrustMultiplier);
			rocketThrust = transform.rotation * rocketThrust;
			vectorForFixedUpdate += rocketThrust;
		}

        if (nitro > 0)
        {
			Vector3 nitroThrust = new Vector3(0, 0, -nitro);

			nitroThrust = transform.rotation * nitroThrust;
			vectorForFixedUpdate += nitroThrust;
        }

		if (wingPowerOn)
		{
			
			// Wing power lifts along the cart's local up axis, and in the first 0.8 s of wingTime
			// it also pushes forward.
			vectorForFixedUpdate += (transform.rotation * new Vector3(0, mainCartElement.wingPower * multipliers.wingPowerUp, 0));
			
				if (wingTimer > mainCartElement.wingTime - 0.8f)
				{
					Vector3 wingForwardBoost = new Vector3(0, 0, -mainCartElement.hoopForwardBoost * multipliers.wingPowerFwd);
					wingForwardBoost = transform.rotation * wingForwardBoost;
					vectorForFixedUpdate += wingForwardBoost;
				}
			


		}
        

		// The vector is scaled by the physics step and physcicsUpdateMult before it is applied.
		GetComponent<Rigidbody>().AddForce(vectorForFixedUpdate * Time.fixedDeltaTime  * physcicsUpdateMult);
		GravSpeedVector = vectorForFixedUpdate ;
	}

    /// <summary>
    /// Arms the freeze-rotation window: the touch timer starts at 0.8, above the 0.6 that Update
    /// checks, and the current rotation is kept.
    /// </summary>
    public void AddtoGroundFreeze()
    {
		
		touchDown.touchTimer = 0.8f;
        freezeRotation = transform.rotation;
        useFreezeRotation = true;
    }

	/// <summary>
	/// Each call adds 1 to touchGroundTimer2 and, unless rocket or nitro is firing, to
	/// touchGroundTimer; Update decays both, so only repeated calls push them past the ride end
	/// limits.
	/// </summary>
	public void AddToGroundColliderTimer()
	{
        if(nitro == 0 && rocketTimer < 0.1f)
		touchGroundTimer += 1;
		
		touchGroundTimer2 += 1;

	}


    /// <summary>
    /// Advances jumpStage from marker names by substring match. Each stage marker is guarded by a
    /// jumpStage limit, so touching it again or late cannot move the stage backward; the ground tag
    /// only feeds the contact timers.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
		// Leaving the swipe zone on touch devices ends swiping and fades the bar.
		if (other.name.Contains("Marker-SwipeDisable") && swipeEnabled && !metaConfig.PC)
		{
			sbm.batch[27].isOn = false;
			swipeEnabled = false;
			GameObject.Find("SignMain").SendMessage("Fade");
			jumpingBarContainer.GetComponent<Animation>().Play("fade down", PlayMode.StopAll);
            agsa.isOn = false;
		}



		// Opens the jump-in window at stage 2 with the bar on the normal texture, starts its meter
		// and tutorial clock 1, and locks real taps on a first attempt.
		if (other.name.Contains("Marker-JumpInEnabled") && jumpStage < 2)
        {
            GameManager.instance.barParentScript.SetTimed();
            scripter.SendMessage("GameStateSet", gameState);
			scripter.SendMessage("setOldGamestateToZero");
            GameObject.Find("ScriptContainer").SendMessage("ActivateJumpInMeter");
            jumpStage = 2;
			jumpingBar.GetComponent<Renderer>().enabled = true;
			jumpingBarContainer.GetComponent<Animation>().Play("enter", PlayMode.StopAll);
			isJumpinBarOn = true;

			menuItems.SignTick(8);

			UpdateRigidbodyParamsAfterJumpStageChange();
            activateJumpInMeter = true;

            wanShad.takeStartPos = true;


            jumpingBar.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", barTexture[0]);

            tutorialTimers[1] = 0.1f;

			if(localSave.achievements[20].score == 0)
			{
				freezeJumpTapBool = true;
			}


        }


        // Reaching the jump-in point without a tap moves to stage 3 anyway.
        if (other.name.Contains("Marker-JumpInNow") && jumpStage < 3)
        {
			sbm.batch[26].isOn = false;

			sm.Bounce();

			jumpStage = 3;
            animCounter = 9;


			GameObject.Find("SignMain").SendMessage("Fade");

			isJumpinBarOn = true;

			UpdateRigidbodyParamsAfterJumpStageChange();


			activateJumpInMeter = false;
            CamInterpolationEvent();
        }
        // Opens the jump-out window at stage 4 with an empty bar, starts its meter and tutorial
        // clock 2, and locks real taps on a first attempt.
        if (other.name.Contains("Marker-JumpOutEnabled") && jumpStage < 4)
        {
			sbm.batch[26].isOn = true;
			jumpingBar.GetComponent<Renderer>().materials[1].SetTextureOffset("_MainTex", new Vector2(jumpingbarMax, 0));
            GameObject.Find("ScriptContainer").SendMessage("ActivateJumpOutMeter");
            jumpStage = 4;
			isJumpinBarOn = true;
			jumpingBar.GetComponent<Renderer>().enabled = true;
			jumpingBarContainer.GetComponent<Animation>().Play("enter", PlayMode.StopAll);

			

			menuItems.SignTick(9);
			
			UpdateRigidbodyParamsAfterJumpStageChange();

			activateJumpOutMeter = true;
			tutorialTimers[2] = 0.1f;

			if(localSave.achievements[21].score == 0)
			{
				
				freezeJumpTapBool = true;
			}
			

        }
        // Launch point: fires the rocket, starts the ride at stage 5, schedules the bar fade,
        // starts tutorial clock 3 and unlocks taps.
        if (other.name.Contains("Marker-JUMP"))
        {
            ActivateRocket();
            if (jumpStage != 5)
            {
                hero.JumpOut();
                animCounter += 1;

            }
            sbm.batch[26].isOn = false;
            sbm.batch[27].isOn = false;
            sm.RemoveSlideSounds();
          

			UpdateRigidbodyParamsAfterJumpStageChange();
			jumpStage = 5;
            animCounter = 11;

            GameObject.Find("ScriptContainer").SendMessage("ActivateStats");
            scripter.SendMessage("MoveCounters", 1);
            scripter.SendMessage("MetersUpReset");
			jumpingOutTimerToFadeOutBar = 0.8f;
			jumpOutFailed = true;

			st.StuntStopTimer = 0.001f;

            // If the three fills add up to more than criticalTheshold, the cart gets 2 times
            // velocity * criticalBonus * criticalMultiplier and the fills are cleared; 0.9, 0.8
            // and 1 give 2.7, which beats a threshold of 2.5.
            if (precentSpaceMashing.x + precentSpaceMashing.y + precentSpaceMashing.z > mainCartElement.criticalTheshold)
            {
                Vector3 criticalBoost = GetComponent<Rigidbody>().velocity * mainCartElement.criticalBonus * multipliers.criticalMultiplier;
                GetComponent<Rigidbody>().AddForce(criticalBoost * 2);
                menuItems.SignTick(16);
                localSave.achievements[10].score++;
                precentSpaceMashing = new Vector3(0f, 0f, 0f);
            }
			tutorialTimers[3] = 0.1f;

			freezeJumpTapBool = false;
			sbm.batch[2].isOn = true;
			// 0.61 sits just above the 0.6 that Update and ManageTouchingGroundAndAngularDrag
			// check.
			touchDown.touchTimer = 0.61f;



        }

        if (other.name.Contains("Marker-RocketON"))
		{


			// The marker's collider is disabled so it fires once per run; ResetLevel enables it
			// again.
			other.GetComponent<Collider>().enabled = false;
			
			st.StuntOnDude();

			// A marker whose name also contains Marker-HideRamp hides ramp elements 55 to 60.
			if (other.name.Contains("Marker-HideRamp"))
			{


				hub.Hide(55);
				hub.Hide(56);
				hub.Hide(57);
				hub.Hide(58);
				hub.Hide(59);
				hub.Hide(60);

			}
		}

		if (other.tag.Contains("Unfreeze"))
		{
        }





		if (other.tag.Contains("Ground") && !hitGround )
		{

			hitGround = true;

        }
		if (other.tag.Contains("Ground"))
		{
			// Only slow contact adds time, 4 times the frame time to both timers.
			if (GetComponent<Rigidbody>().velocity.magnitude < 1)
			{
				
				
				touchGroundTimer += Time.deltaTime * 4;
				touchGroundTimer2 += Time.deltaTime * 4;

			}

			
			
		}




    }


	/// <summary>
	/// Runs the crash once per run: jumpStage 7, stunts ended, rocket off, the cart link thrown off
	/// with its own Rigidbody, and the hero dropped to the ground below. The music fade is set on
	/// every call.
	/// </summary>
	public void Crashed()
	{
		me.fadeToAir = true;
		if (!hasCrashed)
		{

			cameraInterpolationEventOccured = true;
			sm.Crash();
			hasCrashed = true;
			jumpStage = 7;
			wanShad.reset = true;

			st.END();
			rocketTimer = 0;
            hub.HideAllFire();
			 dustball.Play();
			menuItems.SignTick(12);

			if (shoppe.rocketOn)
				shoppe.RocketOff();

			linkCart.AddComponent<Rigidbody>();
			linkCart.GetComponent<Rigidbody>().mass = 0.1f;
			linkCart.GetComponent<Rigidbody>().drag = 0.4f;
			linkCart.GetComponent<Rigidbody>().angularDrag = 0;
			// Random.Range with whole numbers excludes the top value, so the up push is 2 + speed
			// * 2 or 3 and the z push 3 + speed * -2 or -3.
			linkCart.GetComponent<Rigidbody>().AddForce(new Vector3(0, 2 + cartSpeed * UnityEngine.Random.Range(2,4), 3 + cartSpeed* UnityEngine.Random.Range(-2,-4)));
			// Range(0, 2) gives 0 or 1, so the spin is +speed or -speed about X.
			linkCart.GetComponent<Rigidbody>().AddTorque(new Vector3(cartSpeed * (1 - 2 * UnityEngine.Random.Range(0,2)), 0, 0));
			linkCart.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX;
			// Drag 9999 stops the cart body while the link tumbles.
			GetComponent<Rigidbody>().drag = 9999;
			heroContainer.transform.rotation = Quaternion.identity;
			hero.SmashFinal();

			RaycastHit hit;

			Ray ray = new Ray(transform.position, Vector3.down);
			if (Physics.Raycast(ray, out hit, 1000, layerMaskCartIgnore.value))
			{
			}
			heroContainer.transform.position = hit.point;
			// Sinks the hero 0.2 below the point the downward ray returns.
			heroContainer.transform.position = new Vector3(heroContainer.transform.position.x, heroContainer.transform.position.y - 0.2f,heroContainer.transform.position.z);
			
		}
	}

    public void SetJumpInBonus(float bonus)
    {

        jumpInMeter = bonus;
    }

    public void SetJumpOutBonus(float bonus)
    {

        jumpOutMeter = bonus;
    }

    public void GetJumpInBonus()
    {
        stats.PassInBonus();

    }

    public void GetJumpOutBonus()
    {
        stats.PassOutBonus();

    }

    /// <summary>
    /// Picks the camera target for the current jumpStage while gameState is 0 or 1, then always
    /// runs the easing; stages 3 to 5 share the side camera.
    /// </summary>
    public void CameraUpdate()
    {
        if (gameState == 2)
        {


        }
        if (gameState == 0 || gameState == 1)
        {
            switch (jumpStage)
            {
                case 0:
                    EnterShop12();
                    break;

                case 1:
                case 2:
                    EnterShop10();
                    break;

                case 3:
                    EnterShop11();
                    break;

                case 4:
                    EnterShop11();
                    break;

                case 5:
                    EnterShop11();
                    break;

				case 6:
					EnterShop13();
					break;
				case 7:
					EnterShop16();
					break;

            }
        }

        InterpolateCam2();
    }

    /// <summary>
    /// EnterShop through EnterShop9 copy the pose of the ShopCamera object with their number, take
    /// the field of view at that index and set shopState to it; they only set targets, and
    /// InterpolateCam2 moves the camera.
    /// </summary>
    public void EnterShop()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[1];
        shopState = 1;
    }

    public void EnterShop2()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera2").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera2").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[2];
        shopState = 2;
    }

    public void EnterShop3()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera3").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera3").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[3];
        shopState = 3;
    }

    public void EnterShop4()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera4").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera4").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[4];
        shopState = 4;
    }

    /// <summary>
    /// Moves the target along z by how far the cart stands from its stop target, and starts a
    /// camera move.
    /// </summary>
    public void EnterShop4Plus()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera4").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera4").transform.rotation;
        cameraDesiredLocation = new Vector3(cameraDesiredLocation.x, cameraDesiredLocation.y, cameraDesiredLocation.z + (transform.position.z - targetToStopMoving));
        cameraDesiredAngle = cameraAnglesArray[4];
        shopState = 4;
        cameraInterpolationEventOccured = true;
    }

    public void EnterShop5()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera5").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera5").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[5];
        shopState = 5;
    }

    public void EnterShop6()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera6").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera6").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[6];
        shopState = 6;
    }

    public void EnterShop7()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera7").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera7").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[7];
        shopState = 7;
    }

    /// <summary>
    /// Like EnterShop4Plus, but the z shift goes the other way.
    /// </summary>
    public void EnterShop7Plus()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera7").transform.position;
        cameraDesiredLocation = new Vector3(cameraDesiredLocation.x, cameraDesiredLocation.y, cameraDesiredLocation.z - (transform.position.z - targetToStopMoving));
        cameraDesiredRotation = GameObject.Find("ShopCamera7").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[7];
        shopState = 7;
        cameraInterpolationEventOccured = true;
    }

    public void EnterShop8()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera8").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera8").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[8];
        shopState = 8;
    }

    public void EnterShop9()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera9").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera9").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[9];
        shopState = 9;
    }

    /// <summary>
    /// EnterShop10 to EnterShop13 set the run cameras and leave shopState alone.
    /// </summary>
    public void EnterShop10()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera10Downhill").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera10Downhill").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[10];
    }

    public void EnterShop11()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera11side").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera11side").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[11];
    }

    public void EnterShop12()
    {
        cameraDesiredLocation = GameObject.Find("ShopCamera12final").transform.position;
        cameraDesiredRotation = GameObject.Find("ShopCamera12final").transform.rotation;
        cameraDesiredAngle = cameraAnglesArray[12];
    }

	public void EnterShop13()
	{
		cameraDesiredLocation = GameObject.Find("ShopCamera13landed").transform.position;
		cameraDesiredRotation = GameObject.Find("ShopCamera13landed").transform.rotation;
		cameraDesiredAngle = cameraAnglesArray[13];
	}

	/// <summary>
	/// Snaps the camera rig and field of view at once instead of setting an easing target;
	/// ResetLevel uses it.
	/// </summary>
	public void EnterShop14()
	{
		dummyCamera.transform.position = GameObject.Find("ShopCamera14enter").transform.position;
		dummyCamera.transform.rotation = GameObject.Find("ShopCamera14enter").transform.rotation;
		realCamera.fieldOfView = cameraAnglesArray[14];
		
	}
	public void EnterShop14_2()
	{
		cameraDesiredLocation = GameObject.Find("ShopCamera14enter").transform.position;
		cameraDesiredRotation = GameObject.Find("ShopCamera14enter").transform.rotation;
		cameraDesiredAngle = cameraAnglesArray[14];
	}

	public void EnterShop15()
	{
		cameraDesiredLocation = GameObject.Find("ShopCamera15farAway").transform.position;
		cameraDesiredRotation = GameObject.Find("ShopCamera15farAway").transform.rotation;
		realCamera.fieldOfView = cameraAnglesArray[15];
	}

	/// <summary>
	/// Takes the field of view from the crash camera object itself.
	/// </summary>
	public void EnterShop16()
	{

		cameraDesiredLocation = GameObject.Find("ShopCamera16Crash").transform.position;
		cameraDesiredRotation = GameObject.Find("ShopCamera16Crash").transform.rotation;
		cameraDesiredAngle = GameObject.Find("ShopCamera16Crash").GetComponent<Camera>().fieldOfView;
	
	}


    public void InterpolateCam()
    {
        posDifference = cameraDesiredLocation - transform.GetComponent<Camera>().transform.position;

        float rot3 = transform.GetComponent<Camera>().transform.rotation.x - cameraDesiredRotation.x;
        float rot4 = transform.GetComponent<Camera>().transform.rotation.y - cameraDesiredRotation.y;
        float rot5 = transform.GetComponent<Camera>().transform.rotation.z - cameraDesiredRotation.z;
        float rot6 = transform.GetComponent<Camera>().transform.rotation.w - cameraDesiredRotation.w;

        rotDifference = new Quaternion(rot3, rot4, rot5, rot6);
        Vector3 interpolatedVectorDifference = posDifference * (cameraInterpolationSpeed * Time.deltaTime);
        Vector3 finalplaceDif = posDifference - interpolatedVectorDifference;
        dummyCamera.transform.position = cameraDesiredLocation - finalplaceDif;
    }



    /// <summary>
    /// Eases the camera rig toward cameraDesiredLocation and the field of view toward
    /// cameraDesiredAngle. An event captures the remaining differences; then, while the timer runs,
    /// the offset is that difference times a weight falling from about 1 at the start to about 0 at
    /// timer 1.
    /// </summary>
    public void InterpolateCam2()
    {
        if (cameraInterpolationEventOccured)
        {

            posDifference = cameraDesiredLocation - dummyCamera.transform.position;

            angleDifference = cameraDesiredAngle - realCamera.fieldOfView;
            positionZero = transform.position;
            cameraInterpolationTimer = 0.01f;
            cameraInterpolationEventOccured = false;

        }


        positionZeroDesplace = transform.position - positionZero;

        if (cameraInterpolationTimer > 1)
            cameraInterpolationTimer = 0;

        if (cameraInterpolationTimer > 0)
        {
            cameraInterpolationTimer += camInterpolateSpeed * Time.deltaTime;
            // The weight is (sin(2πt) * 0.01 + cos(πt) / 2 + 0.5) ^ 8: about 1 at t 0, about
            // 0.0039 at t 0.5 and about 0 at t 1, so most of the move happens early. With
            // camInterpolateSpeed between 0.1 and 0.5 a move takes 2 to 10 s.
            floatFunc = Mathf.Pow(Mathf.Sin(cameraInterpolationTimer * 3.14f * 2f) * 0.01f + Mathf.Cos(cameraInterpolationTimer * 3.14f) / 2 + 0.5f, 8);
            posFunc = posDifference * floatFunc;

            angleFunc = angleDifference * floatFunc;
        }



        dummyCamera.transform.position = cameraDesiredLocation - posFunc;
        realCamera.fieldOfView = cameraDesiredAngle - angleFunc;

        if (gameState == 0)
            shopState = -1;

        if (cameraInterpolationTimer > 0)
        {
            // During a move the rotation slerps toward the target by timer / 1.5 * frame time *
            // 30; otherwise it snaps.
            dummyCamera.transform.rotation = Quaternion.Slerp(dummyCamera.transform.rotation, cameraDesiredRotation, cameraInterpolationTimer / 1.5f * Time.deltaTime * 30);
        }
        else
        {
            dummyCamera.transform.rotation = cameraDesiredRotation;
        }

    }

	
	public void CamInterpolationEvent()
    {
        cameraInterpolationEventOccured = true;
    }

    public void checkForOldCameraLocation()
    {
        if (cameraDesiredLocation != cameraLocationChangeTester)
        {
            cameraLocationChangeTester = cameraOldDesiredLocation;
        }
    }

    /// <summary>
    /// Easing speed grows from 0.1 to 0.5 over the first 5 s of a run (3 s gives 0.3). The
    /// scanForChange flag sends the game state to the scripter once.
    /// </summary>
    public void UpdateShop()
    {
        camInterpolateSpeed = Mathf.Clamp(thisSessionTime / 10, 0.1f, 0.5f);
        if (scanForChange)
        {
            scanForChange = false;

            scripter.SendMessage("GameStateSet", gameState);

        }


    }

    /// <summary>
    /// Receives game state changes from other objects, maps 666 to 0 and always starts a camera
    /// move.
    /// </summary>
    public void GameStateSet(int state)
    {
        if (state == 666)
            state = 0;
		gameState = state;

        cameraInterpolationEventOccured = true;

    }

    public void SetRampWeAreOn(int number)
    {
        rampWeAreOn = number;
    }

    public void SetMainCartElement(CartElement theCartElement)
    {
        mainCartElement = theCartElement;
    }

    /// <summary>
    /// Sets mass, drag, angular drag and, before jump-in, wheel friction for the current jumpStage;
    /// stage 2 changes nothing.
    /// </summary>
    public void UpdateRigidbodyParamsAfterJumpStageChange()
    {

        if (jumpStage == 0)
        {
        }
        if (jumpStage == 1 || jumpStage == 0)
        {
			GameManager.instance.barParentScript.SetSwipe();
            wheels.bounciness = WheelStartParams.z * multipliers.wheelBouncinessStaticDynamicFriction.x;
            wheels.staticFriction = WheelStartParams.x * multipliers.wheelBouncinessStaticDynamicFriction.y;
            wheels.dynamicFriction = WheelStartParams.y * multipliers.wheelBouncinessStaticDynamicFriction.z;

            GetComponent<Rigidbody>().angularDrag = 0;
            // Mass at stages 0 and 1 is the global plus running weight times multWeightAtRunning;
            // 1 + 2 with 1.5 gives 4.5.
            GetComponent<Rigidbody>().mass = (mainCartElement.bonusToPhysicsWeightGlobal + mainCartElement.bonusToPhysicsWeightAtRunning) * multipliers.multWeightAtRunning;

            if (thisSessionTime < 0.5f)
            {
                GetComponent<Rigidbody>().drag = 9999;
            }
            else
            {
                float dragCoef = mainCartElement.bonusToPhysicsDragGlobal + mainCartElement.bonusToPhysicsDragAtRunning;
                // Drag terms can sum below 0, so they are floored there.
                if (dragCoef < 0)
                    dragCoef = 0;
                GetComponent<Rigidbody>().drag = dragCoef;
            }
        }
        if (jumpStage == 3 || jumpStage == 4)
        {


            GetComponent<Rigidbody>().mass = mainCartElement.bonusToPhysicsWeightGlobal + mainCartElement.bonusToPhysicsWeightAtHopIn;
            float dragCoef = mainCartElement.bonusToPhysicsDragGlobal + mainCartElement.bonusToPhysicsDragAtHopIn;
            if (dragCoef < 0)
                dragCoef = 0;
            GetComponent<Rigidbody>().drag = dragCoef;

        }
        if (jumpStage == 5)
        {
			GetComponent<Rigidbody>().angularDrag = mainCartElement.bonusToTurningDrag * multipliers.cartAngleDragMultiplier;
			// Stage 5 mass also grows with impatience.
			GetComponent<Rigidbody>().mass = (mainCartElement.bonusToPhysicsWeightGlobal + mainCartElement.bonusToPhysicsWeightAtJumpOut) * multipliers.massMultiplier + multipliers.heagleHasLandedMassMultiplier * impatienceMeter;



		}
        if (jumpStage == 6)
        {
			GetComponent<Rigidbody>().drag = mainCartElement.bonusToPhysicsDragGlobal + mainCartElement.bonusToPhysicsDragAtLanded;
        }
        if (jumpStage == 7)
        {
			GetComponent<Rigidbody>().mass = mainCartElement.bonusToPhysicsWeightGlobal + mainCartElement.bonusToPhysicsWeightAtFail;
			GetComponent<Rigidbody>().drag = mainCartElement.bonusToPhysicsDragGlobal + mainCartElement.bonusToPhysicsDragAtFail;
        }

    }

	/// <summary>
	/// Stores the stop target for the current ramp (ramp 1 takes the fallback branch, which is the
	/// same marker) and how far the cart stands from it, then starts the easing. Cart z 110 with a
	/// target of 105 gives a full distance of 5.
	/// </summary>
	public void MoveForthAndBackTick()
	{
		if (rampWeAreOn == 2)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-002").transform.position.z + mainCartElement.bonusToRunningDistance;

		}
		else if (rampWeAreOn == 3)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-003").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else if (rampWeAreOn == 4)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-004").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else if (rampWeAreOn == 5)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-005").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else if (rampWeAreOn == 6)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-006").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else if (rampWeAreOn == 7)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-007").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else if (rampWeAreOn == 8)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-008").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else if (rampWeAreOn == 9)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-009").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else if (rampWeAreOn == 10)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-010").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else if (rampWeAreOn == 11)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-011").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else if (rampWeAreOn == 12)
		{
			targetToStopMoving = GameObject.Find("Marker-Start-012").transform.position.z + mainCartElement.bonusToRunningDistance;
			
		}
		else
		{
			targetToStopMoving = GameObject.Find("Marker-Start-001").transform.position.z + mainCartElement.bonusToRunningDistance;
		}

		fullDistanceToStopMoving = transform.position.z - targetToStopMoving;

		
		
		distanceToStopMoving = targetToStopMoving + fullDistanceToStopMoving * distanceToStopMovingPrecent;

		
		
		isMovingTimer = 0.01f;
		
	}

	/// <summary>
	/// Starts the easing only when none is running, and keeps the distance from the last tick.
	/// </summary>
	public void CartMovingBeforeJump()
	{
		if (isMovingTimer == -1)
			isMovingTimer = 0.01f;
	}

	/// <summary>
	/// While more than 0.04 from the target, z is target + full distance * (1 - progress); a full
	/// distance of 10 at progress 0.3 gives target + 7. Within 0.04 the moving flags are cleared
	/// and the cart is left where it is.
	/// </summary>
	public void MoveForthAndBack()
	{if(transform.position.z > targetToStopMoving + 0.04f || transform.position.z < targetToStopMoving - 0.04f)
			transform.position = new Vector3(transform.position.x, transform.position.y, (targetToStopMoving) + fullDistanceToStopMoving * (1 - isMovingValue));
		else
		{
			isMoving = false;
			isMovingTick = false;
		}
        }

    public void SetTrigon(float value)
    {
        trigon = value;
    }

	/// <summary>
	/// Reads the ramp's jump curve at time / duration and clamps the result to 0..1; ramps share
	/// curves in pairs, and 0.6 over 1.2 reads the curve at 0.5.
	/// </summary>
	public float JumpInMutator(float time, float duration)
	{
		AnimationCurve jumpCurve = new AnimationCurve();
		if (rampWeAreOn == 1)
			jumpCurve = JC.A;
		if (rampWeAreOn == 2)
			jumpCurve = JC.A;
		if (rampWeAreOn == 3)
			jumpCurve = JC.B;
		if (rampWeAreOn == 4)
			jumpCurve = JC.B;
		if (rampWeAreOn == 5)
			jumpCurve = JC.C;
		if (rampWeAreOn == 6)
			jumpCurve = JC.C;
		if (rampWeAreOn == 7)
			jumpCurve = JC.D;
		if (rampWeAreOn == 8)
			jumpCurve = JC.D;
		if (rampWeAreOn == 9)
			jumpCurve = JC.E;
		if (rampWeAreOn == 10)
			jumpCurve = JC.E;
		if (rampWeAreOn == 11)
			jumpCurve = JC.F;
		if (rampWeAreOn == 12)
			jumpCurve = JC.F;
		


		float progress = time / duration;
		
		float curveValue = jumpCurve.Evaluate(progress);
		
		curveValue = Mathf.Clamp(curveValue, 0, 1);
		
		
		return curveValue;
	}





    /// <summary>
    /// Stores the rocket number and sets achievement 19 to 1 the first time a rocket other than 0
    /// is set.
    /// </summary>
    public void WhatRocketWeHaveSet(int i)
    {
	    whatRocketWeHave = i;
        if (whatRocketWeHave != 0  && localSave.achievements[19].score == 0)
        {
            localSave.achievements[19].score = 1;
        }
    }

	/// <summary>
	/// Gives the rocket fuel amount times burn-out times rocketTimeMultipler seconds of thrust,
	/// e.g. 2 * 1.5 * 1 = 3 s, and shows the fire for any rocket other than 0; nothing happens
	/// after landing.
	/// </summary>
	public void ActivateRocket()
    {
        if (!eagleHasLanded)
        {
            rocketTimer = mainCartElement.bonusToFuelAmount * mainCartElement.bonusToFuelBurnOut * multipliers.rocketTimeMultipler;
            GameObject.Find("Save").SendMessage("WhatRocketWeHaveToCart");
            if (whatRocketWeHave != 0)
				hub.UnhideFire(whatRocketWeHave);
        }


    }

    public void CounterHasFinishedWork()
    {
		if (goodbyeMenu.menuState < 3)
		{
		}
    }

    #region COLORIZE_METHODS

    /// <summary>
    /// Moves gameMenu.colorizeTimer, the 0..1 blend of the menu look. With justMenuColors it rises
    /// at half speed to 1.5; otherwise it rises toward 1.5 while the menu is open and falls toward
    /// -1 while closed.
    /// </summary>
    public void UpdateColorize(GameObject obj)
    {
        if (gameMenu.colorizeTimer < -0.4f && !gameMenu.menuButtonExitMode)
        {
            gameMenu.showSignsInMenu = false;
            gameMenu.menuContainerNumber = 0;
        }


        if (gameMenu.justMenuColors && gameMenu.colorizeTimer < 1.5f)
        {

            gameMenu.colorizeTimer += Time.deltaTime * gameMenu.colorizeSpeed * 0.5f;
        }
        if (!gameMenu.justMenuColors)
        {
            if (gameMenu.colorizeTimer < 1.5f && gameMenu.menuButtonExitMode)
            {
                gameMenu.colorizeTimer += Time.deltaTime * gameMenu.colorizeSpeed;
            }


            // Once the menu is fully blended in, time is paused during a ride, or the menu is
            // closed at once if the ride has already ended.
            if (gameMenu.colorizeTimer > 1f && Time.timeScale == 1)
            {
                if (!eagleHasLanded)
                {
                    Time.timeScale = 0;
                    GameObject.Find("MainCamera_cam").SendMessage("Turn", false);
                    if (gameMenu.menuButtonExitMode)
                        GameObject.Find("SignMain").SendMessage("SetMenuButton", 2);
                }

                else
                {


                    LeaveMenu();
                }

            }


       

        if (gameMenu.colorizeTimer > -1 && !gameMenu.menuButtonExitMode)
        {
            gameMenu.colorizeTimer -= Time.deltaTime * gameMenu.colorizeSpeed;
        }
        }
    }

    /// <summary>
    /// Sets _Blend to the amount clamped to 0..1 and _TintColor to a grey of 0.5 * (1 - blend) on
    /// every shared material below obj; blend 0.4 gives 0.3. Shared materials are assets, so every
    /// object using them changes.
    /// </summary>
    public void InfluenceShadersInObject(GameObject obj, float blendAmount)
    {
        Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
        foreach (Renderer renderer in renderers)
        {
            if (renderer != null)
            {
                foreach (Material material in renderer.sharedMaterials)
                {
                    try
                    {
                        float blend = Mathf.Clamp(blendAmount, 0, 1);
                        material.SetFloat("_Blend", blend);
                        float tint = 0.5f * (1 - blend);
                        material.SetColor("_TintColor", new Color(tint, tint, tint, tint));
                    }
                    catch { }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Showing the button sets it to state 1; hiding it sets state 3 and leaves exit mode.
    /// </summary>
    public void menuVisTrue(bool visible)
    {

        gameMenu.menuButtonVisible = visible;
        if (visible)
        {
			GameObject.Find("SignMain").SendMessage("SetMenuButton",1);
		}
        else
        {
			GameObject.Find("SignMain").SendMessage("SetMenuButton", 3);
			gameMenu.menuButtonExitMode = false;
		}
            
    }

    /// <summary>
    /// Opens or closes the menu, only while the menu button is visible.
    /// </summary>
    public void MenuClick()
    {
        if (gameMenu.menuButtonVisible && !gameMenu.menuButtonExitMode)
        {
          


            EnterMenu();
        }
        else if (gameMenu.menuButtonVisible && gameMenu.menuButtonExitMode)
        {     
			LeaveMenu();
		}
            
    }

/// <summary>
/// Switches the sign to the exit button, hides its renderer and enters exit mode.
/// </summary>
public void EnterMenuCore()
	{
		GameObject.Find("SignMain").SendMessage("SetMenuButton", 2);
		GameObject.Find("SignMain").SendMessage("RendererEnabled", false);
		gameMenu.menuButtonExitMode = true;

	}


    public void EnterMenu()
	{
		EnterMenuCore();
        sm.PlayUISound(1);
        GameObject.Find("Hub").SendMessage("MenuColors");
        gameMenu.colorizeTimer = 0;
        pollen.GetComponent<Renderer>().enabled = false;
        GameObject.Find("Hub").SendMessage("SetColorsOnMaterials");
        GameObject.Find("ScriptContainer").SendMessage("HideShop");
        gameMenu.shopComponent.rocketOn = false;
        hub.colorizeSpeed = 8;
        gameMenu.menuContainerNumber = 0;
        gameMenu.showSignsInMenu = true;
        // The active UI batches are recorded before all are switched off, so LeaveMenu can restore
        // them.
        sbm.MakeListOfActiveBatches();
        sbm.DeacitvateAllBatches();
        IncjetAchievmentDataToSBM();
		tuts.counter.on = false;

		showTouchStickInMenu = false;
		sbm.batch[15].xHalfOffset = true;
        sbm.slideButtons[45].position = 2;
		tuts.miniWindowOn = false;


		
    }

    /// <summary>
    /// Reverses EnterMenu: world colors back, blend at 1 so UpdateColorize fades it out, batches
    /// restored and the tutorial window closed.
    /// </summary>
    public void LeaveMenu()
    {
		GameObject.Find("SignMain").SendMessage("SetMenuButton", 1);
		GameObject.Find("SignMain").SendMessage("RendererEnabled", true);
		gameMenu.menuButtonExitMode = false;
        GameObject.Find("Hub").SendMessage("WorldColors");
        gameMenu.colorizeTimer = 1;
        pollen.GetComponent<Renderer>().enabled = true;
        GameObject.Find("ScriptContainer").SendMessage("ShowShop");
        hub.colorizeSpeed = 8;
        sbm.DeacitvateAllBatches();
        sbm.RetrieveListOfActiveBatches();
        menuItems.selectedSlider = 0;
        showTouchStickInMenu = false;
		// The rocket shows again only if the nitro tank is not on offer.
		if(!fueltankNitroAvailable)
        gameMenu.shopComponent.rocketOn = true;
        if (tuts.on.on)
            tuts.on.OFF();
        tuts.counter.on = false;
		sbm.batch[15].xHalfOffset = false;
		sbm.slideButtons[45].position = 1;
		tuts.miniWindowOn = false;
        sm.PlayUISound(2);

    }

    /// <summary>
    /// Unity may call this several times per frame, so real-time deltas come from
    /// Time.realtimeSinceStartup and the goodbye timers only advance on Repaint. It draws the menu
    /// buttons, slides the goodbye counters in and steps goodbyeMenu.menuState from below 3 to 3,
    /// then 4, then the fade that ends in ResetLevel.
    /// </summary>
    void OnGUI () {

		// In state 3, after a tap release and button order 73, the rating check starts.
		if (goodbyeMenu.on && goodbyeMenu.menuState == 3 && goodbyeMenu.keyUp && sbm.orderNo == 73)
		{
			sbm.orderNo = 0;
			goodbyeMenu.menuState = 4;
			RateGameManager.instance.Initialize();
		}

        config.touchJoystickSize = menuItems.touchStickSlider[1].returnValue;



		debugDelta = Time.deltaTime;

		globalDeltaTime = Time.realtimeSinceStartup - recentGlobalTime;
		recentGlobalTime = Time.realtimeSinceStartup;




        
	
		// Counts down in real time, floored at 0, so menu sign animation keeps running while the
		// game is paused.
		if (gameMenu.arbitralMenuSignTimer < 0)
			gameMenu.arbitralMenuSignTimer = 0;
		else if (gameMenu.arbitralMenuSignTimer > 0)
			gameMenu.arbitralMenuSignTimer -= globalDeltaTime * gameMenu.arbitralMenuSignTimerSpeed;


		gameMenu.arbitralMenuSin = SIN.GetSIN(gameMenu.arbitralMenuSignTimer, 30);


				bool tap = false;
				// Touches only count after 1 s of session, so the touch that started the run is
				// not read as a skip.
				if (Input.GetKey(KeyCode.Space) || (Input.touchCount > 0 && thisSessionTime > 1  ))
				if (freezeInputTimer <= 0)
						{
							tap = true;
						}


        // After the disqualify freeze, button 73 resets the level and shows the menu signs.
        if (gameMenu.disqualifyTimer > gameMenu.disqualifyTime && sbm.orderNo == 73)
        {
            gameMenu.justMenuColors = false;
            hub.menuColorize = false;
            sbm.batch[31].isOn = false;
            counterB.moneySigns.ison = false;
            counterB.moneySigns.Tick();
            freezeInputTimer = 1;
            sbm.freezeTimer = 1.5f;
            ResetLevel();
            gotDisqualified = false;
            gameMenu.showSignsInMenu = true;
            gameMenu.colorizeTimer = 0;
            GameObject.Find("gradientMain").SendMessage("FadeIn");
        }


        if (!gameMenu.onStart)
        {
            gameMenu.onStart = true;
            gameMenu.shopComponent = gameMenu.shopp.GetComponent<Shop>();
        } 

        // Buttons are stacked and centred vertically: at 1920x1080 with buttonSize (0.3, 0.08) and
        // size 1, each button is 576 by 86, and four buttons start at 540 - 4 * 43 = 368.
        if (gameMenu.showSignsInMenu)
        {

			float sizeMult = gameMenu.inGameMenuItems[gameMenu.menuContainerNumber].sizeMult;

			int centreX = Screen.width / 2;
			int centreY = Screen.height / 2;
			int numberOfButtons = gameMenu.inGameMenuItems[gameMenu.menuContainerNumber].menuItems.Length;

			int buttonX = (int)(gameMenu.buttonSize.x * Screen.width * sizeMult);
			int buttonY = (int)(gameMenu.buttonSize.y * Screen.height * sizeMult);


			int buttonXHalf = (int)(gameMenu.buttonSize.x * Screen.width * sizeMult/2);
			int buttonYHalf = (int)(gameMenu.buttonSize.y * Screen.height * sizeMult/2);
			int customYValue = centreY - (numberOfButtons) * buttonYHalf;





			int scrollOffsetY = (int)(gameMenu.scrollValue * Screen.height);

			


			float menuBlend = Mathf.Clamp(gameMenu.colorizeTimer, 0f, 1f);
			
			// Lerp clamps its t to 0..1, so the column slides between the two offsets as the menu
			// blend minus the sign animation runs from 0 to 1.
			int finalOffsetX = (int)(Screen.width * Mathf.Lerp(gameMenu.centreOffsetArr[0].x + (0.20f - gameMenu.centreOffsetArr[0].x * (sizeMult/2)), gameMenu.centreOffsetArr[0].y + (0.2f - gameMenu.centreOffsetArr[0].y * (sizeMult/2)),(menuBlend - gameMenu.arbitralMenuSin)));

			// Buttons under 30, 40, 50 and 80 pixels high pick fonts 4, 3, 2 and 1; taller ones
			// use font 0.
			if (buttonY < 30)
			{
				
			
				gameMenu.buttonGui.font = gameMenu.fontArr[4];
				gameMenu.buttonGuiMain.font = gameMenu.fontArr[4];
			}
			else if (buttonY < 40)
			{
			
				gameMenu.buttonGui.font = gameMenu.fontArr[3];
				gameMenu.buttonGuiMain.font = gameMenu.fontArr[3];
			}
			else if (buttonY < 50)
			{
			
				gameMenu.buttonGui.font = gameMenu.fontArr[2];
				gameMenu.buttonGuiMain.font = gameMenu.fontArr[2];
			}
			else if (buttonY < 80)
			{
			
				gameMenu.buttonGui.font = gameMenu.fontArr[1];
				gameMenu.buttonGuiMain.font = gameMenu.fontArr[1];
			}
			else
			{
			
				gameMenu.buttonGui.font = gameMenu.fontArr[0];
				gameMenu.buttonGuiMain.font = gameMenu.fontArr[0];
			}
			gameMenu.guiSignParent.transform.position = new Vector3(gameMenu.guiSignParent.transform.position.x, menuBlend, gameMenu.guiSignParent.transform.position.z);
			gameMenu.microMoves.lerpMenuCamVal = menuBlend * 1000;
			gameMenu.shopComponent.hideRocketOffset = menuBlend;
			gameMenu.farbe.transform.localPosition = Vector3.Lerp(gameMenu.farbeStartPos, gameMenu.farbeStartPos + gameMenu.farbeOffset, menuBlend);
			gameMenu.secondCamWorld.transform.position = new Vector3(gameMenu.secondCamStartPos.x, gameMenu.secondCamStartPos.y - menuBlend * 2, gameMenu.secondCamStartPos.z);

			gameMenu.counterX.transform.localPosition = new Vector3(gameMenu.counterXpos.x, gameMenu.counterXpos.y, gameMenu.counterXpos.z + menuBlend * 0.7f);
			gameMenu.counterY.transform.localPosition = new Vector3(gameMenu.counterYpos.x, gameMenu.counterYpos.y, gameMenu.counterYpos.z + menuBlend * 0.7f);

			for (int i = 0; i < numberOfButtons; i++)
            {
				// Button 0 is a title styled in red or main style, and its clicks do nothing.
				if(i == 0)
				{
					if(gameMenu.inGameMenuItems[gameMenu.menuContainerNumber].redHighlight)
					{
						if (GUI.Button(new Rect(finalOffsetX + centreX - buttonXHalf, scrollOffsetY + customYValue +  buttonY * i, buttonX, buttonY), gameMenu.inGameMenuItems[gameMenu.menuContainerNumber].menuItems[i], gameMenu.buttonGuiRed))
						{
							
						}
					}
					else
					{
						if (GUI.Button(new Rect(finalOffsetX + centreX - buttonXHalf, scrollOffsetY + customYValue +  buttonY * i, buttonX, buttonY), gameMenu.inGameMenuItems[gameMenu.menuContainerNumber].menuItems[i], gameMenu.buttonGuiMain))
						{
							
						} 
					}

				}

				else if (GUI.Button(new Rect(finalOffsetX + centreX - buttonXHalf, scrollOffsetY + customYValue +  buttonY * i, buttonX, buttonY), gameMenu.inGameMenuItems[gameMenu.menuContainerNumber].menuItems[i], gameMenu.buttonGui))
                {
                    // The order code is container * 1000 + button index, so container 6 button 2
                    // gives 6002; UpdateMenuOrders reads it on the next Update.
                    gameMenu.orderNo = gameMenu.menuContainerNumber * 1000 + i;
                }
                    
            }
        }


        // Resumes time whenever nothing holds the pause.
        if (!gameMenu.menuButtonExitMode && Time.timeScale != 1 && !gotDisqualified && !tuts.counter.on && !tuts.inMenu)
        {

                         Time.timeScale = 1;
            GameObject.Find("MainCamera_cam").SendMessage("Turn", true);
        }



        if (goodbyeMenu.on)
        {

            if (Event.current.type == EventType.Repaint)
                goodbyeMenu.timer += Time.deltaTime;
			counterB.moneySigns.SetCounterTimes(goodbyeMenu.timer);
        }


        if (goodbyeMenu.on)
        {
			wheels.staticFriction = 50000;
			wheels.dynamicFriction = 50000;

			gameMenu.farbe.transform.localPosition = Vector3.Lerp(gameMenu.farbeStartPos, gameMenu.farbeStartPos + gameMenu.farbeOffset, Mathf.Clamp(goodbyeMenu.timer, 0, 1));

			// Each counter slides in over a third of the timer, starting 0.04 later than the one
			// before; at timer 0.9 the slide is at 0.3, so stuntScore reads 0.1 and totalStars
			// 0.3.
			float counterSlideTime = goodbyeMenu.timer / 3;
			counterB.moneySigns.stuntScore.transform.localPosition = new Vector3(counterB.moneySigns.startPositions[5].x + Mathf.Lerp(counterB.moneySigns.xOffsetArr[5], 0, SIN.GetSIN(Mathf.Clamp(counterSlideTime - 0.2f, 0, 1), 31)), counterB.moneySigns.startPositions[5].y, counterB.moneySigns.startPositions[5].z);
			counterB.moneySigns.flips.transform.localPosition = new Vector3(counterB.moneySigns.startPositions[4].x + Mathf.Lerp(counterB.moneySigns.xOffsetArr[4], 0, SIN.GetSIN(Mathf.Clamp(counterSlideTime - 0.16f, 0, 1), 31)), counterB.moneySigns.startPositions[4].y, counterB.moneySigns.startPositions[4].z);
			counterB.moneySigns.earnedMoney.transform.localPosition = new Vector3(counterB.moneySigns.startPositions[0].x + Mathf.Lerp(counterB.moneySigns.xOffsetArr[0], 0, SIN.GetSIN(Mathf.Clamp(counterSlideTime - 0.12f, 0, 1), 31)), counterB.moneySigns.startPositions[0].y, counterB.moneySigns.startPositions[0].z);
			counterB.moneySigns.totalMoney.transform.localPosition = new Vector3(counterB.moneySigns.startPositions[1].x + Mathf.Lerp(counterB.moneySigns.xOffsetArr[1], 0, SIN.GetSIN(Mathf.Clamp(counterSlideTime - 0.08f, 0, 1), 31)), counterB.moneySigns.startPositions[1].y, counterB.moneySigns.startPositions[1].z);
				




			counterB.moneySigns.earnedStars.transform.localPosition = new Vector3(counterB.moneySigns.startPositions[2].x + Mathf.Lerp(counterB.moneySigns.xOffsetArr[2], 0, SIN.GetSIN(Mathf.Clamp(counterSlideTime - 0.04f, 0, 1), 31)), counterB.moneySigns.startPositions[2].y, counterB.moneySigns.startPositions[2].z);
			counterB.moneySigns.totalStars.transform.localPosition = new Vector3(counterB.moneySigns.startPositions[3].x + Mathf.Lerp(counterB.moneySigns.xOffsetArr[3], 0, SIN.GetSIN(Mathf.Clamp(counterSlideTime, 0, 1), 31)), counterB.moneySigns.startPositions[3].y, counterB.moneySigns.startPositions[3].z);

        }

		// A tap after the first second skips straight to state 3.
		if (tap && goodbyeMenu.on && goodbyeMenu.menuState < 3 && goodbyeMenu.timer > 1)
		{
			goodbyeMenu.menuState = 3;
		

			goodbyeMenu.keyUp = false;




		}

	

		// Without a tap, state 3 starts once the counter time has passed.
		if (goodbyeMenu.timer > goodbyeMenu.counterTime &&  goodbyeMenu.menuState < 3)
		{
			goodbyeMenu.menuState = 3;


		}

		// In state 4 the fade waits until no rating window is open or pending.
		if(goodbyeMenu.menuState == 4)
		{
			bool rateGameEnabled = false;
			RateGameManager.instance.ProbeForRate(out rateGameEnabled);

			if (!rateGameEnabled && !RateGameManager.instance.windowEnabler.active)
			{
				if (!goodbyeMenu.clicked)
				{
					CleanupAfterSessionIsOver();
				}
				if (Event.current.type == EventType.Repaint)
					goodbyeMenu.fadeOutTimer += Time.deltaTime;
			}
		}
        

        if (goodbyeMenu.fadeOutTimer > goodbyeMenu.fadeOutTime)
        {
			// jumpStage is read before ResetLevel sets it to 0. A clean ending opens the shop and
			// may show an ad, while a crash freezes input for 2 s.
			bool endedWithoutCrash = false;
			if (jumpStage != 7)
				endedWithoutCrash = true;
			ResetLevel();

			if (endedWithoutCrash)
			{
				shoppe.EnterShop();
				AdDisplayManager.instance.FireAdMaybe();
			}
			else
			{
				freezeInputTimer = 2;
			}
           
        }

        // A tap in this pass marks keyUp, which the state 3 check at the top reads.
        if (tap)
        {
            goodbyeMenu.keyUp = true;
        }



    }

	/// <summary>
	/// Moves the gradient, hides the goodbye counters and sets the clicked flag that Update turns
	/// into moving the counters to position 4.
	/// </summary>
	public void CleanupAfterSessionIsOver()
	{
		goodbyeMenu.clicked = true;
		GameObject.Find("gradientMain").SendMessage("MoveAction");
		
		sbm.batch[31].isOn = false;
		counterB.moneySigns.ison = false;
		counterB.moneySigns.Tick();
		sbm.freezeTimerTimescale = 0.7f;
	}

	public void END()
	{
		Application.Quit();
	}

    /// <summary>
    /// Writes the save on quit unless formatSaves is set.
    /// </summary>
    void OnApplicationQuit()
    {
        SaveGlobalSave();
       
    }

    #region SAVE_LOADING
    /// <summary>
    /// Decodes the Base64 string under GlobalSave2 into globalSave2.s; with no saved string the
    /// existing value stays. The selected slot's arrays are then assigned to localSave, so both
    /// refer to the same arrays.
    /// </summary>
    public void LoadGlobalSave()
    {
        string savedGame = PlayerPrefs.GetString("GlobalSave2");
        if (!string.IsNullOrEmpty(savedGame))
        {
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream(Convert.FromBase64String(savedGame));
            globalSave2.s = (SaveFolder)bf.Deserialize(ms);
        }
        config = globalSave2.s.config;
        localSave.cartElementStates = globalSave2.s.saves[globalSave2.s.selectedSlot].cartElementStates;
        localSave.money = globalSave2.s.saves[globalSave2.s.selectedSlot].money;
        localSave.achievements =globalSave2.s.saves[globalSave2.s.selectedSlot].achievements;
        localSave.highScoreSlot = globalSave2.s.saves[globalSave2.s.selectedSlot].highScoreSlot;
        localSave.exp = globalSave2.s.saves[globalSave2.s.selectedSlot].exp;
        localSave.tut = globalSave2.s.saves[globalSave2.s.selectedSlot].tut;


        

    }

    /// <summary>
    /// Copies config and the selected slot back into globalSave2.s, serialises it with
    /// BinaryFormatter and stores it as Base64 under GlobalSave2; with formatSaves set it writes
    /// nothing.
    /// </summary>
    public void SaveGlobalSave()
    {
		if (!formatSaves)
		{

            globalSave2.s.config = config;
			globalSave2.s.saves[globalSave2.s.selectedSlot].cartElementStates = localSave.cartElementStates;
			globalSave2.s.saves[globalSave2.s.selectedSlot].money = localSave.money;
			globalSave2.s.saves[globalSave2.s.selectedSlot].achievements = localSave.achievements;
			globalSave2.s.saves[globalSave2.s.selectedSlot].highScoreSlot = localSave.highScoreSlot;
			globalSave2.s.saves[globalSave2.s.selectedSlot].exp = localSave.exp;
			globalSave2.s.saves[globalSave2.s.selectedSlot].tut = localSave.tut;

			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream ms = new MemoryStream();
			bf.Serialize(ms, globalSave2.s);
			PlayerPrefs.SetString("GlobalSave2", Convert.ToBase64String(ms.GetBuffer()));
		}
	

    }

    /// <summary>
    /// Stores the older SaveAll object under the separate GlobalSave key; Load reads it back,
    /// leaving globalSave unchanged when the key is empty.
    /// </summary>
    public void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, globalSave);
        PlayerPrefs.SetString("GlobalSave", Convert.ToBase64String(ms.GetBuffer()));
    }

    public void Load()
    {
        string savedGame = PlayerPrefs.GetString("GlobalSave");
        if (!string.IsNullOrEmpty(savedGame))
        {
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream(Convert.FromBase64String(savedGame));
            globalSave = (SaveAll)bf.Deserialize(ms);
        }



    }
    #endregion
	
	

	/// <summary>
	/// Turns the order codes from the slide buttons (sbm.orderNo) and the OnGUI menu buttons
	/// (gameMenu.orderNo) into menu navigation and actions. Navigation codes clear the order, set
	/// arbitralMenuSignTimer to 1 for the sign animation and switch gameMenu.menuContainerNumber.
	/// </summary>
	public void UpdateMenuOrders()
	{
        // Slide button 63 from the game first opens the menu in container 8 without clearing the
        // order; on the next Update this block sees container 8, clears it and turns on batch 14.
        // Code 64 works the same with batch 30.
        if (gameMenu.menuContainerNumber == 8 && sbm.orderNo == 63)
        {
            sbm.orderNo = 0;
            gameMenu.arbitralMenuSignTimer = 1f;
            gameMenu.menuContainerNumber = 8;
            sbm.batch[14].isOn = true;
        }
        if (sbm.orderNo == 63 && gameMenu.menuContainerNumber == 0)
        {
            GameObject.Find("gradientMain").SendMessage("FadeIn");
            EnterMenu();
            sbm.freezeTimer = 0.6f;
            gameMenu.menuContainerNumber = 8;
        }
		if (gameMenu.menuContainerNumber == 8 && sbm.orderNo == 64)
		{
            sbm.orderNo = 0;
            gameMenu.arbitralMenuSignTimer = 1f;
            gameMenu.menuContainerNumber = 8;
            sbm.batch[30].isOn = true;
		}
		if (sbm.orderNo == 64 && gameMenu.menuContainerNumber == 0)
		{
			GameObject.Find("gradientMain").SendMessage("FadeIn");
			EnterMenu();
            gameMenu.menuContainerNumber = 8;
            sbm.freezeTimer = 0.6f;
		}
		// Codes 1, 1002 and 2002 close the menu; QuitIngameMenu clears the order.
		if (gameMenu.orderNo == 1)
		{
			QuitIngameMenu();
            

		}

		if (gameMenu.orderNo == 2)
		{
			gameMenu.orderNo = 0;
			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 1;

		}
		if (gameMenu.orderNo == 3)
		{
			gameMenu.orderNo = 0;
			SDKManager.instance.ShowLeaderboards();
		}

		if (gameMenu.orderNo == 4)
		{
			gameMenu.orderNo = 0;
			SDKManager.instance.ShowAchievements();
		}

		if (gameMenu.orderNo == 5)
		{
			gameMenu.orderNo = 0;
			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 8;

			sbm.batch[14].isOn = true;

		}

		if (gameMenu.orderNo == 6)
		{
			gameMenu.orderNo = 0;


			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 3;
		}

		if (gameMenu.orderNo == 7)
		{
			gameMenu.orderNo = 0;
			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 4;
		}

		// Restart: closes the menu and lets restartLevelTimer run ResetLevel 0.1 s later.
		if (gameMenu.orderNo == 1001)
		{

			QuitIngameMenu();
			GameObject.Find("gradientMain").SendMessage("FadeIn");
			restartLevelTimer = 0.1f;

        }
		if (gameMenu.orderNo == 1002)
		{
			QuitIngameMenu();

		}


		// Codes 2001, 3001 and 3002 quit the application.
		if (gameMenu.orderNo == 2001)
		{
			END();
		}

		if (gameMenu.orderNo == 2002)
		{

			QuitIngameMenu();

		}

		if (gameMenu.orderNo == 3001)
		{

			END();

		}

		if (gameMenu.orderNo == 3002)
		{
			END();
		}

		if (gameMenu.orderNo == 4001)
		{
			gameMenu.orderNo = 0;

			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 5;

		}

		if (gameMenu.orderNo == 4002)
		{
			gameMenu.orderNo = 0;


			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 6;
		}


		if (gameMenu.orderNo == 4004)
		{
			gameMenu.orderNo = 0;


			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 0;
		}

		if (gameMenu.orderNo == 5001)
		{
			gameMenu.orderNo = 0;

			
			



			// Toggles shadows and applies them at once through ConfigTick.
			if (config.shadows)
			{
				config.shadows = false;

				

				
			}
			else
			{
				
				config.shadows = true;
			}
            ConfigTick();
		
		
			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 5;
		}

		if (gameMenu.orderNo == 5004)
		{
			gameMenu.orderNo = 0;


			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 4;
		}



		// Deletes all preferences and blocks further saving; the loaded data stays in memory.
		if (gameMenu.orderNo == 6001)
		{
			gameMenu.orderNo = 0;
			RemovePrefs();
			formatSaves = true;
			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 5;

		}

		if (gameMenu.orderNo == 6002)
		{
			gameMenu.orderNo = 0;
			
			gameMenu.arbitralMenuSignTimer = 1f;
			// Opens the touch stick settings with the toggle label matching the current config and
			// selects slider 1.
			gameMenu.inGameMenuItems[9].menuItems[1] = config.touchJoystick  ?  "Touch Stick ON" : "Touch Stick OFF";
			gameMenu.menuContainerNumber = 9;
			menuItems.selectedSlider = 1;
			showTouchStickInMenu = true;
		}

		if (gameMenu.orderNo == 6004)
		{
			gameMenu.orderNo = 0;
			
			
			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 4;
		}

		if (gameMenu.orderNo == 9001)
		{
			gameMenu.orderNo = 0;
			gameMenu.arbitralMenuSignTimer = 1f;
			// Flips the touch stick setting and relabels its button.
			config.touchJoystick = !config.touchJoystick;
            gameMenu.inGameMenuItems[9].menuItems[1] = config.touchJoystick ?  "Touch Stick ON" : "Touch Stick OFF";
		}
		if (gameMenu.orderNo == 9002)
		{
			gameMenu.orderNo = 0;
						
					
			gameMenu.arbitralMenuSignTimer = 1f;
			gameMenu.menuContainerNumber = 6;
			menuItems.selectedSlider = 0;
			showTouchStickInMenu = false;
		}

	}

	/// <summary>
	/// Editor context-menu action that adds large money and experience amounts and fills
	/// achievements 0 to 15 to their maxScore, with achievement 0's maxScore first set to 50.
	/// </summary>
	[ContextMenu("Cheat")]
	public void Cheat()
	{
		gameMenu.arbitralMenuSignTimer = 1f;
		localSave.money += 100000000;
		localSave.exp += 1000000000;
		localSave.achievements[0].maxScore = 50;
		localSave.achievements[0].score = localSave.achievements[0].maxScore;
		localSave.achievements[1].score = localSave.achievements[1].maxScore;
        localSave.achievements[2].score = localSave.achievements[2].maxScore;
        localSave.achievements[3].score = localSave.achievements[3].maxScore;
        localSave.achievements[4].score = localSave.achievements[4].maxScore;
        localSave.achievements[5].score = localSave.achievements[5].maxScore;
        localSave.achievements[6].score = localSave.achievements[6].maxScore;
        localSave.achievements[7].score = localSave.achievements[7].maxScore;
        localSave.achievements[8].score = localSave.achievements[8].maxScore;
        localSave.achievements[9].score = localSave.achievements[9].maxScore;
        localSave.achievements[10].score = localSave.achievements[10].maxScore;
        localSave.achievements[11].score = localSave.achievements[11].maxScore;
        localSave.achievements[12].score = localSave.achievements[12].maxScore;
        localSave.achievements[13].score = localSave.achievements[13].maxScore;
        localSave.achievements[14].score = localSave.achievements[14].maxScore;
        localSave.achievements[15].score = localSave.achievements[15].maxScore;

	}

	/// <summary>
	/// Editor action that deletes all preferences, blocks saving on quit and reloads GameScene.
	/// </summary>
	[ContextMenu("Delete Save")]
	public void DeleteSave()
	{
		RemovePrefs();
		formatSaves = true;
		Application.LoadLevel("GameScene");
	}




    /// <summary>
    /// Clears the order code before MenuClick, so the code is not handled again on the next Update.
    /// </summary>
    public void QuitIngameMenu()
    {
        gameMenu.orderNo = 0;
        MenuClick();
    }

    /// <summary>
    /// Turns the wandering shadow, the character shadow and both jump shadows on or off together
    /// from config.shadows.
    /// </summary>
    public void ConfigTick()
    {
        if (config.shadows)
        {
            wanShad.ison = true;
            characterShadow.enabled = true;
            shadowAfterJump.enabled = true;
            shadowBeforeJump.enabled = true;
        }
        else
        {
            wanShad.ison = false;
            characterShadow.enabled = false;
            shadowAfterJump.enabled = false;
            shadowBeforeJump.enabled = false;
        }
    }

	/// <summary>
	/// Counts a flip for the goodbye screen and achievement 0, resets st.oldtime and shows sign 2.
	/// </summary>
	public void AddFlip()
	{
		flipsAmount++;
		
		st.oldtime = 0;
		
		
		localSave.achievements[0].score++;
		
		menuItems.SignTick(2);
	}

    /// <summary>
    /// Copies achievements 0 to 15 into slide buttons 29 to 44, score as energy and maxScore as
    /// energy2.
    /// </summary>
    public void IncjetAchievmentDataToSBM()
    {
        for (int i = 0; i < 16; i++)
        {
            sbm.slideButtons[29 + i].energy = localSave.achievements[i].score;
            sbm.slideButtons[29 + i].energy2 = localSave.achievements[i].maxScore;
        }

    }

    /// <summary>
    /// Fills slide button 45 with one achievement; 11 and 15 are always shown as percent, and 4 and
    /// 9, which gather minutes, as minutes and seconds.
    /// </summary>
    public void IncjetAchievmentDataToMainAchievButton(int achievmentNumber, bool precent)
    {
		if(achievmentNumber == 15 || achievmentNumber == 11)
			precent = true;


		if(achievmentNumber == 4 || achievmentNumber == 9)
			sbm.slideButtons[45].showMinuteSeconds = true;
		else
			sbm.slideButtons[45].showMinuteSeconds = false;



        sbm.slideButtons[45].energy = localSave.achievements[achievmentNumber].score;
        sbm.slideButtons[45].energy2 = localSave.achievements[achievmentNumber].maxScore;
        sbm.slideButtons[45].precentOn = precent;
        sbm.slideButtons[45].image = atl.tc[0].piece[achievmentNumber];
    }

  

	void LateUpdate() 
	{
		if(jumpStage == 0 && shopState == 1)
		{
		
		}
	}
	
	
}
