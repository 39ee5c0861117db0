/*
 * Holds serializable settings and state blocks for menus, saves, scoring, cart ground contact,
 * fuel penalty and ramp progress, plus two components for the cart's yaw sway and the rider's
 * animations. MoneyPolicy.Tick turns a run's distance and stunt score into earnings, adds them to
 * the scene's Save component and returns the new cash total. NearCrashManager reads the ON flags
 * of four CollisionScript objects every frame to time one-wheel rides and near crashes, to drive
 * wheel dust and to play landing sounds; its duration events stay set once raised.
 * DistanceOfMarkers must find its markers through UpdateMarkers before UpdateDistance can read
 * their positions. CharAnim looks up the cart, shop and sound objects by name in Start and picks
 * walk or stand clips from the cart's stage and remaining distance.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GoodbyeMenu{
	public bool on;
	public bool clicked;
	
	public int menuState;
	public float timer;
	public float fadeOutTime = 2;
	public float counterTime = 2;
	public float fadeOutTimer;
	public bool keyUp = true;
	
	public Texture2D okButton;
	public GUIStyle empty;
	public Vector4 okPos;
}

[System.Serializable]
public class GameMenu{
	
	public bool mainMenu, on, menuButtonExitMode;
	public bool menuButtonVisible = true;
	
	public SinSmoothStruct visSin;
	
	public float visTimer, colorizeTimer, colorizeSpeed=0.1f;
	
	public MenuContainer[] inGameMenuItems;
	
	
	// Styles
	public GUIStyle buttonGui, buttonGuiMain, buttonGuiRed;
	
	// GUI properties
	public float centreOffset;
	public Vector4 buttonSize;
	public Material fontMaterial;
	
	public bool onStart;
	
	public string[] textG;
	public int menuContainerNumber;
	public Font[] fontArr;
	
	public float scrollValue;
	public Vector2[] centreOffsetArr;
	public GameObject guiSignParent;
	
	
	// Shop in menu
	public GameObject shopp;
	public Shop shopComponent;
	public CameraMicroMoves microMoves;
	
	// Fun with menu objects
	public SinSmoothStruct sintran;
	public GameObject farbe;
	public Vector3 farbeStartPos;
	public Vector3 farbeOffset = new Vector3(0,-0.6f,-2.6f);
	
	
	public GameObject secondCamWorld;
	public Vector3 secondCamStartPos;
	
	public GameObject counterX, counterY;
	public Vector3 counterXpos,counterYpos;
	
	public bool justMenuColors;
	public bool mainMenuOn;
	
	public float disqualifyTimer;
	public int orderNo;
	public float disqualifyTime = 1;
	
	public bool showSignsInMenu=true;
	
	public float arbitralMenuSignTimer;
	public float arbitralMenuSignTimerSpeed;
	
	public float arbitralMenuSin;
	
	public float scrollPos;
	
	///// Inertia
	
	public float inertia;
	public float inertiaSlowdown = 0.1f;
	
	public Vector3 oldMousePos;
	
}

[System.Serializable]	
public class ColorizeStruct{
	public GameObject[] Cart, Ground, Background;
}

[System.Serializable]	
public class MenuContainer{
	public string name;
	public string[] menuItems;
	public bool redHighlight;
	public float scrollSize;
	public float sizeMult=1;
}
    
[System.Serializable]
public class Config{
    public int difficulty;
    public bool shadows;
	public bool touchJoystick,char2Unlocked,char3Unlocked,char5Unlocked;
	public float touchJoystickSize;
	public float masterVolume, sfxVolume, musicVolume;
	public bool frontCamWhileDownHill=true;
	public bool achievementsArePublic=true;
}

[System.Serializable]
public class SaveAll{
	public int selectedSaveSlot;
	public SaveStruct[] saves;
	public Config config;
	public Achievement[] achievements; 
    public bool globalFormat;
} 
  
[System.Serializable]
public class SaveStruct{
    public DateTime lastPlayed;
	public HighScoreSlot highScoreSlot;
	
	public string saveSlotName;
    public long money;
    public int stars;
    public int difficulty;
    public bool formated;
	public long exp; // total earned exp in your career
	
	public bool[] tut;
	
	/// <summary>
	/// Both arrays get a fixed size when a new instance is made: 96 element states, all starting at
	/// zero, and 35 achievement entries.
	/// </summary>
	public int[] cartElementStates = new int[96];
	public Achievement[] achievements = new Achievement[35];
}

[System.Serializable]
	public class HighScoreSlot{
		public int charNumber;
		
		public string saveSlotName;
		
		public int score;
		public DateTime scoreTime;
		public int length;
		public DateTime lengthTime;
		public int height;
		public DateTime heightTime;
		public int finesse;
		public DateTime finesseTime;
}

[System.Serializable]
public class MoneyPolicy{
	
	public float variation;
	public float hopPower;
	public float flipsTimesFinesseMultiplier;
	public float HopsTimesFinesseMultiplier;
	
	public float starFraction;
	public float starVariation;
	public float offset = -0.1f;
	public float xPower = 0.33f;
	public float yPower = 0.2f;

	public float finessePower = 1;
	public float flipsPower = 0.7f;
	
	public float powMultiply = 1;
	public float penalty = 5;
	public float multiplier = 1.7f;
	
	/// <summary>
	/// Worked example with the default fields, minimum 10, metersRight 100, metersUp 50 and
	/// stuntScore 20: 10 + 1.7*(100*0.33 + 50*0.2) = 83.1, raised to the power 1 stays 83.1, plus
	/// 20*1 gives 103.1, truncated to 103. If the run ended dead, 103/5 = 20, so y = cash + 20.
	/// Only x and y are filled and z and w stay 0.
	/// </summary>
	public Vector4Long Tick(float metersRight, float metersUp, int stuntScore, int flips, int hops, bool alive, long cash, int stars, int coins,int minumumEarned){
		float score = minumumEarned;
		
		score+=multiplier*(metersRight*xPower+metersUp*yPower);

		score = Mathf.Pow(score, powMultiply);
		// The clamp writes back to the field, so a negative value set in the inspector stays at 0
		// from then on.
		if (finessePower<0) finessePower = 0;
		score+=((float)stuntScore)*finessePower; 
		
		
		// The distance term can be negative, or the stunt term can pull the score down, so this
		// floor keeps the payout at no less than the minimum.
		if (score < minumumEarned) score = minumumEarned;

		
		long earned = (long)score;
		
		// This needs a scene object named "Save" that has a Save component. Experience gets the
		// full amount, because the death penalty is applied only after this step.
		Save save = GameObject.Find("Save").GetComponent<Save>();
		save.exp+=earned;
		
		// The penalty is cast to long first, so it must be at least 1: 0.5 would become 0 and the
		// division would throw. The division is an integer one, for example 103/5 gives 20.
		if (!alive) earned/=(long)penalty;
	
		long newCash = cash + earned;
		
		return new Vector4Long(){x=earned, y=newCash};
	}
}

[System.Serializable]
	public class NearCrashManager{
		
		public float cartMagnitude, cartMagnitudeY, tresholdMagnitude, tresholdMagnitudeLow;
		
		public float tresholdDustCloud, tresholdBigDustCloud;
		
        public ParticleSystem frontWheel, frontWheelLow, backWheel, backWheelLow;
		
		public ParticleSystem mediumDustCloud, bigDustCloud;
		
		public float timer;
		public CollisionScript cube1, cube2, wheel1, wheel2;
        public bool fire;
		
		public bool wheelRideOn;
		public float  wheelRideTimer;
		public bool wheelRideEvent;
		
		public bool nearCrash;
		public float  nearCrashTimer;
		public bool nearCrashEvent;

		public float minWheels, minCrash;
		
        public bool oldWheel1, oldWheel2;

		
		public void WheelsReset(){
			wheelRideTimer = 0;
			wheelRideOn = false;
		}
		
		public void CrashReset(){
			nearCrashTimer = 0;
			nearCrash = false;
		}
		
		/// <summary>
		/// Exactly one wheel on the ground counts as a wheel ride, and the timer grows only while
		/// that holds. When both wheels land or both leave the ground, a ride longer than minWheels
		/// raises wheelRideEvent and keeps the timer for reading. A shorter ride is discarded.
		/// Nothing in this class clears wheelRideEvent.
		/// </summary>
		public void checkForWheelRide(){
			
			if (wheel1.ON && !wheel2.ON){
				wheelRideOn = true;
				
			}else if (!wheel1.ON && wheel2.ON){
				wheelRideOn = true;
			}else
				
				if(wheelRideOn){
					wheelRideOn = false;
                if (wheelRideTimer > minWheels)
                {
                    wheelRideEvent = true;
                }
	                else
	                {
	                    WheelsReset();
	                }
				}
				
				if (wheelRideOn){
					wheelRideTimer+=Time.deltaTime;
				}
			
			if (wheel1.ON){
				// Above the high threshold the main trail plays. Between the low and high
				// thresholds only the low trail starts.
				if (cartMagnitude > tresholdMagnitude){
					if (!frontWheel.isPlaying){
						frontWheel.Play();
					}
				}else if (cartMagnitude > tresholdMagnitudeLow && !frontWheelLow.isPlaying)frontWheelLow.Play();
				
				// The dust clouds fire only on the frame a wheel touches down. oldWheel1 and
				// oldWheel2 are refreshed in UpdateWheelBounceSound, so that method must run after
				// this one each frame. If it ran first, the old flags would equal the current ones
				// and the dust would never play.
				if (!oldWheel1){
					if (cartMagnitudeY > tresholdBigDustCloud){
						bigDustCloud.Play();
					}else if (cartMagnitudeY > tresholdDustCloud){
						mediumDustCloud.Play();
						}
				}
			}
			if (wheel2.ON){
				if (cartMagnitude > tresholdMagnitude){
					if (!backWheel.isPlaying){
						backWheel.Play();
					}
				}else if (cartMagnitude > tresholdMagnitudeLow && !backWheelLow.isPlaying)backWheelLow.Play();
				
				if (!oldWheel2){
					if (cartMagnitudeY > tresholdBigDustCloud){
						bigDustCloud.Play();
					}else if (cartMagnitudeY > tresholdDustCloud){
						mediumDustCloud.Play();
						}
				}
			}
			
			// The main trail stops below the high threshold. The low trail stops only when the
			// wheel is off or the speed falls below the low threshold, so at a speed between the
			// two thresholds only the low trail keeps running.
			if (!wheel1.ON || cartMagnitude < tresholdMagnitude){frontWheel.Stop(); if (!wheel1.ON || cartMagnitude < tresholdMagnitudeLow)frontWheelLow.Stop();}
			if (!wheel2.ON || cartMagnitude < tresholdMagnitude){backWheel.Stop(); if (!wheel2.ON || cartMagnitude < tresholdMagnitudeLow)backWheelLow.Stop();}
		}
        
        /// <summary>
        /// Each bounce sound plays only on a rising edge, when a wheel changes from airborne to
        /// grounded.
        /// </summary>
        public void UpdateWheelBounceSound(ref SoundManager sm) {
            //AUDIO! for bounce
            if (oldWheel1 != wheel1.ON && wheel1.ON) sm.Bounce();
			if (oldWheel2 != wheel2.ON && wheel2.ON) sm.Bounce2();
			
			oldWheel1 = wheel1.ON;
			oldWheel2 = wheel2.ON;
        }
		
		/// <summary>
		/// Either cube touching starts a near crash, unless one is already running or an earlier
		/// event is still pending. When both cubes clear, a contact longer than minCrash raises
		/// nearCrashEvent. A shorter one resets the timer.
		/// </summary>
		public void checkForNearCrash(){
			if (cube1.ON || cube2.ON){
				if (!nearCrashEvent && !nearCrash){nearCrash = true;}
			}else if (!cube1.ON && !cube2.ON && nearCrash){
					nearCrash = false;
					if (nearCrashTimer > minCrash) nearCrashEvent = true; else{CrashReset();}
				}
				
				if (nearCrash){
					nearCrashTimer+=Time.deltaTime;
				}
		}
		
	}
	
[System.Serializable]
public class TouchDown {
    public float newTimer;
    public float touchTimer;
    public float maxTouch, speed;

    /// <summary>
    /// The release check comes before newTimer is zeroed, so the slide sounds are removed only on
    /// frames just after a touch. The first touching frame, when newTimer is still 0, refills
    /// touchTimer to maxTouch and starts the slide sounds. If speed is 0, newTimer never leaves 0
    /// and every touching frame counts as a new touch.
    /// </summary>
    public void Update(bool touch, ref SoundManager sm) {

        if (!touch && newTimer > 0) {
            sm.RemoveSlideSounds();
        }

        if (touch)
          if (newTimer == 0) {
                touchTimer = maxTouch;
                sm.SlideSounds();
                }

        if (touch) {
            newTimer += Time.deltaTime * speed;
        } else {
            newTimer = 0;
        }

        // touchTimer counts down in seconds from maxTouch and stops at 0.
        touchTimer -= Time.deltaTime;
        if (touchTimer < 0) touchTimer = 0;
    }
}
	
[System.Serializable]
	 public class profilerPseudo{
		 public bool tick;
		 bool on;
		 public GameObject[] turnOff;
		 
		 /// <summary>
		 /// Each tick toggles the listed objects and then clears itself. The private on flag starts
		 /// false, so the first tick deactivates the objects and the next tick reactivates them.
		 /// </summary>
		 public void Update(){
			if (on && tick){
				tick = false;
				on = false;
				for (int i=0;i<turnOff.Length;i++){ 
					turnOff[i].SetActiveRecursively(true);
				}
			}else if (!on && tick){
				tick = false;
				on = true;
				for (int i=0;i<turnOff.Length;i++){
					turnOff[i].SetActiveRecursively(false);
				}
			}
		 }
	 }

[System.Serializable]
	public class Vector4Long{
		public long x;
		public long y;
		public long z;
		public long w;
	}

[System.Serializable]
	public class JumpCurves{
		public AnimationCurve A, B, C, D, E, F;
	}

[System.Serializable]
	public class Multipliers{
		
		public bool funkyGravityAdjustmentBasedOnHeight;
		
		public float rocketTimeMultipler, rocketThrustMultiplier;
		public float boostTimeMultiplier;
		public float massMultiplier;
		public float gravityMultipier, dragMultipier;
		public float cameraFarOutFactor;
		public float addBackTorqueMultiplier;
		public float wingPowerUp;
		public float wingPowerFwd;
		public float wingAreodynamicMultiplier;
		public float wheelFrictionMultiplier;
		public float jumpOutEnergyMultiplier;
		public float jumpOutEnergyPenalty;
		public float cartAngleDragMultiplier;
		public float cartAngleTorqueMultiplier;
		public float areoWorkingSpeedTreshold;
		public float cartElementPrice;
		public float areoStunt;
		///// Fuel gauge 
		public float pickUpFuelMult;
		public float boosterFuelUsageRatioDivider;
		public float rocketThurstMultiplierMultiplier;
		///// Rocket torque practicality
		public float rocketTorqueDeminisher;
		public float rocketTorqueDeminisherConstant;
		///// Childish aerodynamics controll
		public float dragMultAtEagleHasLanded;
		public float dragMagnitudeMathfPow;
		public float rocketThrustDragMult;	
		public float rocketThrustDragPow;
		///// Coin road spaceing(in distance....)
		public float coinLineSpacingMult;
		public float coinLineSpacingMultMult;
		
		public float cartAnimSpeedMult;
		
		public int minimumAmountEarned;
		public float afterHopinSpeedBoostMultiplier;
		public float criticalMultiplier;

		public float jumpMomentBoostMult;
		public float walkInMultiplier;
		public float multWeightAtRunning;
		public float multGravityAtRunning;
		
		public Vector3 wheelBouncinessStaticDynamicFriction;
		
		public float heagleHasLandedMassMultiplier;
		
		public float redBarTreshold = 0.8f;
		
	}

[System.Serializable]
	public class BoosterFuelRatioManager{
		public float speed;
		public float fuelPenalty;
		float fuelPenaltyhidden;
		public Vector3 fuelPenaltyForPickup;
		
		/// <summary>
		/// fuelPenalty is 1 plus the hidden total, which grows by speed per second. For example,
		/// speed 0.1 over 5 seconds gives 1.5. Reset and PenalFuel change only the hidden total, so
		/// fuelPenalty shows their effect after the next Update.
		/// </summary>
		public void Update(){
			fuelPenaltyhidden+=Time.deltaTime*speed;
			fuelPenalty = fuelPenaltyhidden+1;
		}
		
		public void Reset(){
			fuelPenaltyhidden = 0;
		}
		
		/// <summary>
		/// Indices 0, 1 and 2 add the x, y or z pickup penalty. Any other index adds nothing.
		/// </summary>
		public void PenalFuel(int i){
			if (i==0) fuelPenaltyhidden+=fuelPenaltyForPickup.x;
			if (i==1) fuelPenaltyhidden+=fuelPenaltyForPickup.y;
			if (i==2) fuelPenaltyhidden+=fuelPenaltyForPickup.z;
		}
	}

[System.Serializable]
	public class DistanceOfMarkers{
		public float distance1, distance2;
		public GameObject rampParent;
		public GameObject marker1, marker2, marker3, marker4;
		public float fullDistance1, fullDistance2;
		public float markerBounds;
		
		/// <summary>
		/// The cart's z is first moved back by markerBounds. distance1 updates only while that z
		/// lies between marker2 and marker1, and distance2 only before marker3. Outside those
		/// ranges each value keeps its last reading.
		/// </summary>
		public void UpdateDistance(Vector3 CartPos){
			CartPos = new Vector3(CartPos.x, CartPos.y, CartPos.z-markerBounds);
			if (CartPos.z > marker2.transform.position.z){
				if (CartPos.z < marker1.transform.position.z){
					distance1 = CalculateDistance(CartPos, marker1.transform.position, marker2.transform.position, fullDistance1);
				}
			}
			if (CartPos.z < marker3.transform.position.z){
				distance2 = CalculateDistance(CartPos, marker3.transform.position, marker4.transform.position, fullDistance2);
			}
		}
		
		/// <summary>
		/// The result is the share of the cart's distance that lies toward A: 0 at A, 1 at B. For
		/// example, toA 3 and toB 9 give 3/12 = 0.25.
		/// </summary>
		float CalculateDistance(Vector3 playerPos, Vector3 MarkerA, Vector3 MarkerB, float LengthAB){
			float toA = Vector3.Distance(playerPos, MarkerA);
			float toB = Vector3.Distance(playerPos, MarkerB);
			float sum = toA+toB;
			return Mathf.Clamp01(toA/sum);
		}
		
		/// <summary>
		/// GetComponentsInChildren also returns rampParent itself. Only children with an enabled
		/// collider count, the match is a case-sensitive substring test, and a later match
		/// overwrites an earlier one. Markers that are not found keep their previous reference.
		/// </summary>
		public void UpdateMarkers(){
			Transform[] children = rampParent.transform.GetComponentsInChildren<Transform>();
			for (int i=0;i<children.Length;i++){
				GameObject child = children[i].gameObject;
				Collider col = child.GetComponent<Collider>();
				string childName = child.name;
				if (col != null && col.enabled){
					if (childName.Contains("Marker-SwipeDisable")) marker1 = child;
					if (childName.Contains("Marker-JumpInNow")) marker2 = child;
					if (childName.Contains("Marker-JumpOutEnabled")) marker3 = child;
					if (childName.Contains("Marker-JUMP")) marker4 = child;
				}
			}
			// The full lengths are recomputed only when all four markers are known. Otherwise they
			// keep their old values.
			if (marker1 != null && marker2 != null && marker3 != null && marker4 != null){
				fullDistance1 = Vector3.Distance(marker1.transform.position, marker2.transform.position);
				fullDistance2 = Vector3.Distance(marker3.transform.position, marker4.transform.position);
			}
		}
	}

[System.Serializable]
	public class PowerBarManager{
	}

public class CartYRotation : MonoBehaviour{

	public float mult = 25;
	public float speed = 0.3f;
	
	public AnimationCurve curve;
	
	void Start () {
	
	}
	
	public CameraIntermediaryHeight intermediary;
	void Update () {
		// For example, amount 1, curve value 0.5 and mult 25 give 12.5 degrees of yaw. The whole
		// local rotation is replaced, so any x or z tilt on this transform is lost.
		float rot = intermediary.amount*curve.Evaluate(Time.timeSinceLevelLoad*speed)*mult;
		transform.localRotation = Quaternion.Euler(new Vector3(0,rot,0));
	}
}

public class CharAnim : MonoBehaviour
{
	
	public float feetSpeed ;
	private CartBehav cBeh;
	private Shop shop;
	private SoundManager sm;
	private AnimationEvent step;
    // Use this for initialization
    public void Start()
    {
        // startTaunt plays first, and standWait is queued to follow it once it ends.
        GetComponent<Animation>().Play("startTaunt");
		GetComponent<Animation>().PlayQueued("standWait");
	    cBeh = GameObject.Find("CartContainer").GetComponent<CartBehav>();
		shop = GameObject.Find("ScriptContainer").GetComponent<Shop>();
		sm = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		
		step = new AnimationEvent();
		step.functionName = "Step";
		step.time = 0;
		
    }
	public bool boolDoopy;
	public void Step(){
		boolDoopy = true;
	}
    // Update is called once per frame
    void Update()
    {
	
	// Walking starts above 0.19 and stops below 0.18. The gap keeps the clip from flickering
	// between walk and stand when the distance hovers near one value.
	if (cBeh.jumpStage == 0 && shop.gameState == 0){
		if (Mathf.Abs(cBeh.fullDistanceToStopMoving)>0.19f){
			 if (GetComponent<Animation>().IsPlaying("startTaunt") || (GetComponent<Animation>().IsPlaying("standWait"))){
				
				GetComponent<Animation>().CrossFade("walk",0.4f);

			}
			
		}else{
						if (Mathf.Abs(cBeh.fullDistanceToStopMoving)<0.18f && GetComponent<Animation>().IsPlaying("walk")){
					GetComponent<Animation>().CrossFade("standWait",0.4f,PlayMode.StopAll);
					}
		}
	}            
	
			
		// While the cart is in a jump stage, the feet speed drives the run and walk clips.
		// Otherwise the signed distance to stop sets the walk speed, so a negative distance plays
		// the walk backwards.
		if (cBeh.jumpStage>0){
			GetComponent<Animation>()["run1"].speed = feetSpeed/3;
			
			GetComponent<Animation>()["walk"].speed = feetSpeed*1.1f;
		}else{
		
        GetComponent<Animation>()["walk"].speed = cBeh.fullDistanceToStopMoving;
		}
    }
	
	public void UpdateFeetSpeed(float feetSpeed){
		this.feetSpeed = feetSpeed;
	}
	
	public void Walk()
	{
        GetComponent<Animation>().CrossFade("walk",1);
	}

	public void Run1()
	{
        GetComponent<Animation>().CrossFade("run1",0.4f,PlayMode.StopAll);
	}

	public void Run2()
	{
	}

	public void Run3()
	{
        GetComponent<Animation>().CrossFade("run3",0.2f);
	}

	public void Idle()
	{
        GetComponent<Animation>().CrossFade("standWait",1);
	}
	
	/// <summary>
	/// JumpIn is set to play once so the queued Ride clip can start when it finishes, at normal
	/// speed.
	/// </summary>
	public void JumpInTheCart()
	{
		GetComponent<Animation>()["JumpIn"].wrapMode = WrapMode.Once;
		
        GetComponent<Animation>().Play("JumpIn");
		
		GetComponent<Animation>()["Ride"].speed = 1;
		
        GetComponent<Animation>().PlayQueued("Ride");
			
	}
	
	public void JumpOut()
	{
		GetComponent<Animation>()["JumpOut"].wrapMode = WrapMode.Once;
        GetComponent<Animation>().Play("JumpOut");
			
		GetComponent<Animation>().PlayQueued("fly");
		
		
	}
	
	public void SmashFinal()
	{
		// The integer overload of Random.Range excludes its upper bound, so r is 0 or 1 and each
		// fall clip has an even chance.
		int r =  UnityEngine.Random.Range(0,2);
		if (r==1 )
        GetComponent<Animation>().Play("fallBack");
		else
		
		GetComponent<Animation>().Play("fallBack2");
	}
	
	public void StuntA()
	{
		// The start clip plays once, and then the looping stunt clip queued after it takes over.
		GetComponent<Animation>()["stuntAstart"].wrapMode = WrapMode.Once;
		GetComponent<Animation>().Play("stuntAstart");
		GetComponent<Animation>().PlayQueued("stuntA");
	}
	
	
	
	public void END()
	{
		// endHappy is queued, so it waits until the clip that is currently playing finishes.
		GetComponent<Animation>().PlayQueued("endHappy");
	}
	
}
