/*
 * Shows localized tutorial and achievement messages that slide onto the screen, and dismisses them
 * on input. DisplayText picks a mode, arms a BlipSwitch for darkening and a CounterOnOff for the
 * slide, and pauses or slows time in some in-game modes. OnGUI reacts to the switch's one-event
 * blips, positions the text from the counter's curve value, and on input undoes the mode's
 * changes. ManageOrderNos turns SlideButtonManager orderNo values 30–45 into achievement messages.
 */
using UnityEngine;

public class TutorialScreens : MonoBehaviour {

	public float font3dSpaceUnit;
	public Vector3 font3dStartLocation;
	public EasyFontTextMesh font3d;

	public bool miniWindowOn;
	public Vector4[] miniWindowPos;
	public int miniWindowUsed;
	public GUIText tutText;
	public menuState mState;
	
	public bool test = false;
	
	public TextEntranceParams[] textParams;
	
	public enum menuState {inMenu, inGame, inStore, inAchievments, inGameNoPause, inGameNoDarken, slomo};
	public BlipSwitch on;
	public CounterOnOff counter;
	public bool isOn = false;
	public int displayedTextNumber = 0;
	
	public bool inStore;
	public bool inMenu;
	
	public CartBehav cart;
	public GradientFadeScript grad;
	public LocalizationText loc;
	public TimeSinceStartup tim;
	public TrigonometricManager sin;
	public GUIStyle styleLetters;
	public GUIStyle styleDarken;
	public GUIStyle styleSmall;
	public float slomoSleed = 0.1f;
	public Vector2[] offsets;
	public SlideButtonManager sbm;
	public ShopBuyingGui sbg;
	public Shop shop;
	public Save save;
	public float freezeAfterTurningOn;
	public Vector2 offsetText;
	
	InputManager im;
	
	void Awake () {
		grad = GameObject.Find("gradientMain").GetComponent<GradientFadeScript>();
		loc = GameObject.Find("LocalizationText").GetComponent<LocalizationText>();
		tim = GameObject.Find("TimeSinceStartup").GetComponent<TimeSinceStartup>();
		sin = GameObject.Find("ScriptCartElementDatabase").GetComponent<TrigonometricManager>();
		cart = GameObject.Find("CartContainer").GetComponent<CartBehav>();
		sbm = GameObject.Find("ButtonManager").GetComponent<SlideButtonManager>();
		sbg = GameObject.Find("ShopGui").GetComponent<ShopBuyingGui>();
		shop = GameObject.Find("ScriptContainer").GetComponent<Shop>();
		save = GameObject.Find("Save").GetComponent<Save>();
		im = GameObject.Find("InputManager").GetComponent<InputManager>();
		
		font3dStartLocation = font3d.gameObject.transform.position;
	}
	
	void Start() {
		on = new BlipSwitch();
		counter.Init();
	}
	
	void OnGUI () {
		GUI.depth = 95;
		
		// Runs first so an achievement press recorded by the button manager opens its message in
		// this same GUI event.
		ManageOrderNos();
		
		// One-shot switch: setting test shows message 17 in store mode once.
		if (test) {
			test = false;
			DisplayText(true, 17, menuState.inStore);
		}
		
		bool inputPressed = false;
		bool dismissText = false;
		if (im.tapped) {
			inputPressed = true;
		}
		if ( (Input.GetKey(KeyCode.Space) || Input.touchCount>0 || Input.GetMouseButton(0)) ) {
			inputPressed = true;
		}
		
		// Input closes the message only after it has been up longer than freezeAfterTurningOn.
		if (inputPressed && counter.on && counter.timeDisplated > freezeAfterTurningOn) {
			dismissText = true;
		}
		
		if (dismissText) {
			// Turning the counter off starts the leave animation. Each mode then reverts its own
			// setup: store mode unfreezes the shop, save and buying GUI and shows batch 13, and
			// the other in-game modes restore timeScale 1.
			counter.on = false;
			
			if (mState == menuState.inMenu) {
				on.OFF();
				cart.EnterMenuCore();
				inMenu = false;
			}else if (mState == menuState.inAchievments) {
				cart.EnterMenuCore();
				inMenu = false;
				sbm.DeacitvateAllBatches();
				sbm.RestoreAchievmentBatch();
			}else if (mState == menuState.inStore) {
				sbg.freeze = false;
				shop.freeze = false;
				save.freeze = false;
				sbm.DeacitvateAllBatches();
				sbm.batch[13].isOn = true;
				miniWindowUsed = 0;
			}else{
				if (mState != menuState.inGameNoDarken) {
					on.OFF();
				}
				cart.menuVisTrue(true);
				Time.timeScale = 1f;
				if (cart.shopState == -1 && cart.jumpStage == 0) {
					cart.PushCart2();
				}
			}
		}
		
		isOn = on.on;
		// The blips stay true only until Tidy at the end of this method, so each transition is
		// handled in one GUI event. Store mode freezes the shop and shows only batch 15 instead of
		// fading the screen.
		if (on.onBlip) {
			if (mState != menuState.inStore) {
				grad.FadeOutHalf();
			}else{
				sbg.freeze = true;
				shop.freeze = true;
				save.freeze = true;
				sbm.DeacitvateAllBatches();
				sbm.batch[15].isOn = true;
			}
		}else if (on.offBlip) {
			if (mState != menuState.inStore) {
				grad.FadeInHalf();
			}else{
				sbg.freeze = false;
				shop.freeze = false;
				save.freeze = false;
			}
		}
		
		// Below 0.02 the message counts as gone and both text outputs are blanked.
		if (counter.counter > 0.02f) {
			
			int offsetXX = 0;
			int offsetYY = 0;
			if (!counter.leveSameDirection) {
				// Offset is offsets × factor × Screen.width on both axes. Entering, the factor is
				// 1 − sinCounter; leaving, it is −sinCounter, or sinCounter with
				// leveSameDirection. Example: offsets.x 0.5, width 1000 and sinCounter 0.25 give
				// 375 px while on, and −125 or 125 px while leaving.
				offsetXX = (int)( offsets[displayedTextNumber].x * ((counter.on ? 1f : 0f) - counter.sinCounter) * Screen.width);
				offsetYY = (int)( offsets[displayedTextNumber].y * ((counter.on ? 1f : 0f) - counter.sinCounter) * Screen.width);
			}else{
				offsetXX = (int)( offsets[displayedTextNumber].x * (counter.on ? (1f - counter.sinCounter) : (counter.sinCounter)) * Screen.width);
				offsetYY = (int)( offsets[displayedTextNumber].y * (counter.on ? (1f - counter.sinCounter) : (counter.sinCounter)) * Screen.width);
			}
			
			GUIContent content = new GUIContent();
			content.text = loc.loc[displayedTextNumber].a;
			
			offsetXX += (int)(offsetText.x*Screen.width);
			offsetYY += (int)(offsetText.y*Screen.height);
			// The 3D text moves font3dSpaceUnit world units per pixel of offset, along x and z.
			font3d.gameObject.transform.position = new Vector3(font3dStartLocation.x + font3dSpaceUnit * offsetXX, font3dStartLocation.y, font3dStartLocation.z  + font3dSpaceUnit * offsetYY);
			// Store mode draws a small box whose rectangle comes from miniWindowPos as fractions
			// of screen size; other modes use the centred GUIText and the 3D text.
			if (miniWindowOn) {
				GUI.Box(new Rect(offsetXX + Screen.width*miniWindowPos[miniWindowUsed].x, offsetYY + Screen.height*miniWindowPos[miniWindowUsed].y, Screen.width*miniWindowPos[miniWindowUsed].z, Screen.height*miniWindowPos[miniWindowUsed].w), content, styleSmall);
			}else {
				font3d.Text = loc.loc[displayedTextNumber].a;
				tutText.text = loc.loc[displayedTextNumber].a;
				tutText.pixelOffset = new Vector2(offsetXX + Screen.width/2, offsetYY + Screen.height/2);
			}
			
		}else{
			tutText.text = " ";
			font3d.Text = " ";
		}
		
		// OnGUI runs for each GUI event, so the blips are cleared and the counter advances once
		// per event.
		on.Tidy();
		counter.Update(tim.startupDelta);
	}
	
	/// <summary>
	/// Resets offsetText, records the mode and message index, and restarts the counter from zero.
	/// Only store mode turns the mini window on; menu mode keeps the previous setting. The
	/// darkening switch is toggled for all modes except inGameNoDarken, slomo and inAchievments.
	/// inGame pauses time, and slomo sets timeScale to slomoSleed.
	/// </summary>
	public void DisplayText(bool ON, int number, menuState m) {
		offsetText = new Vector2(0f, 0f);
		mState = m;
		
		if (mState == menuState.slomo) {
			miniWindowOn = false;
		}
		if (mState == menuState.inAchievments) {
			miniWindowOn = false;
		}else if (mState == menuState.inStore) {
			miniWindowOn = true;
		}else if (mState == menuState.inGameNoDarken) {
			miniWindowOn = false;
		}else if (mState == menuState.inGame) {
			miniWindowOn = false;
		}else if (mState == menuState.inGameNoPause) {
			miniWindowOn = false;
		}
		
		displayedTextNumber = number;
		if (mState != menuState.inGameNoDarken && mState != menuState.slomo && mState != menuState.inAchievments) {
			if (ON) {
				on.ON();
			}else{
				on.OFF();
			}
		}
		counter.on = true;
		counter.ResetDisplayedTime();
		
		if (mState == menuState.inGame) {
			cart.menuVisTrue(false);
			Time.timeScale = 0f;
		}
		if (mState == menuState.slomo) {
			cart.menuVisTrue(false);
			Time.timeScale = slomoSleed;
		}
		if (mState == menuState.inGameNoPause || mState == menuState.inGameNoDarken) {
			cart.menuVisTrue(false);
		}
	}
	
	public void DisplayText(bool ON, int number, menuState m, Vector2 offset, bool darken) {
		offsetText = offset;
		DisplayText(ON, number, m);
	}
	
	public void ShowAchievment(int number) {
	}
	
	/// <summary>
	/// orderNo 30–45 selects message orderNo − 13 and achievement index orderNo − 30; e.g. 30 gives
	/// message 17 and index 0. Indices 11 and 15 pass resume true. orderNo is zeroed so the same
	/// value is not handled again.
	/// </summary>
	public void ManageOrderNos () {
		
		if (sbm.orderNo >= 30 && sbm.orderNo <= 45) {
			
			counter.UpdateParams(textParams[0]);

			int numToPump = (sbm.orderNo);
				numToPump -= 29;
				numToPump += 16;
			sbm.DeacitvateAllBatches();
			DisplayText(true, numToPump, menuState.inAchievments);
				
				numToPump -= 16;
				numToPump -= 1;
					
					bool resume = false;
					if (numToPump == 15 || numToPump == 11) {
						resume = true;
					}
					
			cart.IncjetAchievmentDataToMainAchievButton(numToPump, resume);
			if (mState == menuState.inAchievments) {
				sbm.batch[15].isOn = true;
			}
			sbm.orderNo = 0;
		}
	}
}

/// <summary>
/// A level flag with edge flags: ON and OFF set on and raise onBlip or offBlip, which stay raised
/// until Tidy.
/// </summary>
[System.Serializable()]
public class BlipSwitch {
	
	public bool on = false;
	public bool onBlip = false;
	public bool offBlip = false;
	
	public void ON() {
		on = true;
		onBlip = true;
	}
	public void OFF() {
		on = false;
		offBlip = true;
	}
	public void Tidy() {
		onBlip = false;
		offBlip = false;
	}
}

/// <summary>
/// Animates counter between 0 and max, rising at speedIn per second while on and falling at
/// speedOut while off. It maps counter through a TrigonometricManager curve into sinCounter, so
/// Init must run before Update.
/// </summary>
[System.Serializable()]
public class CounterOnOff {
	
	public bool on = false;
	public float max;
	public float counter = 0f;
	public int curveNumber;
	public float sinCounter = 0f;
	
	public float timeDisplated = 0f;
	
	public TrigonometricManager sin;
	
	public float speedIn;
	public float speedOut;
	
	public float offsetX;
	public float offsetY;
	
	public float freezeTime = 1f;
	public float displaceX = 0f;
	public float displaceY = 0f;
	public int enterCurve;
	public int leaveCurve;
	
	public bool leveSameDirection = false;
	
	public void Init() {
		sin = GameObject.Find("ScriptCartElementDatabase").GetComponent<TrigonometricManager>();
	}
	
	/// <summary>
	/// Example: speedIn 2 and time 0.02 add 0.04. timeDisplated accumulates only while on and drops
	/// to 0 when off.
	/// </summary>
	public void Update(float time) {
		if (on) {
			curveNumber = enterCurve;
			counter += time*speedIn;
			timeDisplated += time;
		}else{
			curveNumber = leaveCurve;
			counter -= time*speedOut;
			timeDisplated = 0f;
		}
		counter = Mathf.Clamp(counter, 0f, max);
		sinCounter = sin.GetSIN(counter, curveNumber);
	}
	
	/// <summary>
	/// Also zeroes counter and sinCounter, so every DisplayText restarts the entry from the
	/// beginning.
	/// </summary>
	public void ResetDisplayedTime() {
		timeDisplated = 0f;
		counter = 0f;
		sinCounter = 0f;
	}
	
	/// <summary>
	/// enterTime and leaveTime become rates, not durations, so larger values animate faster.
	/// </summary>
	public void UpdateParams(TextEntranceParams tep) {
		enterCurve = tep.enterCurve;
		leaveCurve = tep.leveCurve;
		speedIn = tep.enterTime;
		speedOut = tep.leaveTime;
		leveSameDirection = tep.leveSameDirection;
		freezeTime = tep.freezeTime;
		offsetX = tep.offsetX;
		offsetY = 	tep.offsetY;
		displaceX = tep.displaceX;
		displaceY = tep.displaceY;
	}
	
}

/// <summary>
/// Entrance settings copied into CounterOnOff by UpdateParams.
/// </summary>
[System.Serializable()]
public class TextEntranceParams {
	
	public float enterTime;
	public float leaveTime;
	public int enterCurve;
	public int leveCurve;
	public bool leveSameDirection = false;
	public float freezeTime;
	public float offsetX;
	public float offsetY;
	public float displaceX;
	public float displaceY;
}
