/*
 * Lays out, animates and draws a grid of on-screen GUI buttons grouped into batches, and records
 * which button was pressed. Awake builds a per-batch cache of button indices. Update then advances
 * each batch's enter or leave timer, turns it into a 0–1 slide offset per button through
 * TrigonometricManager curves, and computes each button's screen position and size from a 6 × 4
 * grid. OnGUI measures real time between repaints, then draws and hit-tests the buttons. A press
 * stores the button index plus one in orderNo or alternativeOrderNo for other components to read
 * and reset, and batches are shown or hidden through their isOn flags.
 */
using UnityEngine;

public class SlideButtonManager : MonoBehaviour {
	
	/// <summary>
	/// Presses are ignored while either freeze timer is above zero. freezeTimer counts down by
	/// TimeSinceStartup's delta and freezeTimerTimescale by scaled Time.deltaTime, so a positive
	/// value blocks input for that long.
	/// </summary>
	public float freezeTimer = 0f;
	public float freezeTimerTimescale = 0f;	
	
	public float test;
	
	/// <summary>
	/// Real seconds between the last two Repaint events, set in OnGUI; the batch timers use it, so
	/// they keep moving while Time.timeScale is zero.
	/// </summary>
	public float startupDelta;
	public float lastStartupTime;
	/// <summary>
	/// Reset in OnGUI and incremented once for each button considered for drawing.
	/// </summary>
	public float debug;
	/// <summary>
	/// Index plus one of the last pressed button whose useAlternativeButtonOrder is false; 0 means
	/// no press, so it is set back to 0 once handled.
	/// </summary>
	public int orderNo = 0;
	public int alternativeOrderNo = 0;
	
	public SlideButton[] slideButtons;
	public ButtonBatch[] batch;
	
	public TimeSinceStartup tss;
	
	TrigonometricManager SIN;
	
	public ButtonDisplayParams bDS;
	
	/// <summary>
	/// One-shot request: Update clears it, moves every button to its alternate batch and rebuilds
	/// the index cache.
	/// </summary>
	public bool goSwap = false;
	
	public GUIStyle[] styles;
	public GUIContent content = new GUIContent();
	public bool[] activeBatchList;
	/// <summary>
	/// One-shot request: Update clears it and snapshots every batch's isOn.
	/// </summary>
	public bool makeActiveBatchListNow = false;
	/// <summary>
	/// True during even thirds of a real second and false during odd ones, so blinking buttons
	/// switch image every third of a second.
	/// </summary>
	public bool mig = false;
	/// <summary>
	/// For each batch index, the indices of slideButtons whose batch equals it; Update only
	/// animates buttons listed here.
	/// </summary>
	public intCont[] batchButtonList;
	
	public Vector3 posOfLastButtonClick = Vector3.zero;
	public Vector2 posOfLastButtonTouch = Vector2.zero;
	MetaConfig metaConfig;
	
	
	void Awake () {
		tss = GameObject.Find("TimeSinceStartup").GetComponent<TimeSinceStartup>();
	
		metaConfig = GameObject.Find("MetaConfig").GetComponent<MetaConfig>();
		SIN = GameObject.Find("ScriptCartElementDatabase").GetComponent<TrigonometricManager>();
		
		// All batches start off, so the first snapshot is all false.
		for (int i = 0; i < batch.Length; i++) {
			batch[i].isOn = false;
		}
		MakeListOfActiveBatches();

	    //cache
		batchButtonList = new intCont[batch.Length];
		// A button whose batch is outside 0..batch.Length-1 lands in no list and is never
		// positioned by Update.
		for (int i = 0; i < batch.Length; i++) {
			batchButtonList[i] = new intCont();
			System.Collections.Generic.List<int> ints = new System.Collections.Generic.List<int>();
			for (int j = 0; j < slideButtons.Length; j++) {
				if (slideButtons[j].batch == i) {
					ints.Add(j);
				}
			}
			batchButtonList[i].numbers = ints.ToArray();
		}
	}
	void Start () {
	}	

	void Update () {
		freezeTimer -= tss.delta;
		freezeTimerTimescale -= Time.deltaTime;
		
		// Example: at 0.5 s, (int)1.5 = 1 is odd, giving false; at 0.7 s, (int)2.1 = 2 is even,
		// giving true.
		if ( ((int)(Time.realtimeSinceStartup*3))%2 == 0 ) {
			mig = true;
		}else{
			mig = false;
		}
		
		if (makeActiveBatchListNow) {
			makeActiveBatchListNow = false;
			MakeListOfActiveBatches();
		}
		
		if (goSwap) {
			goSwap = false;
			// Swapping changes which batch each button belongs to, so the cache must be rebuilt
			// below, or buttons would keep animating under their old batch.
			for (int i = 0; i < slideButtons.Length; i++) {
				slideButtons[i].SwapBatch();
			}
			for (int i = 0; i < batch.Length; i++) {
				System.Collections.Generic.List<int> ints = new System.Collections.Generic.List<int>();
				for (int j = 0; j < slideButtons.Length; j++) {
					if (slideButtons[j].batch == i) {
						ints.Add(j);
					}
				}
				batchButtonList[i].numbers = ints.ToArray();
			}
		}
		
		// A batch is processed while it is on, or while its leave timer is still under 0.6; after
		// that its buttons keep their last position and size.
		for (int i1 = 0; i1 < batch.Length; i1++) {
			if (batch[i1].leaveTimer < 0.6f || batch[i1].isOn) {
				if (batch[i1].isOn) {
					batch[i1].leaveTimer = 0f;
					// Timers grow by the real repaint interval times (500 + timeScale); e.g.
					// startupDelta 0.016 with timeScale 1 adds 0.016 × 501 ≈ 8.02. The other timer
					// is zeroed so the next switch starts its curve from 0.
					batch[i1].startTimer += startupDelta*(500f+batch[i1].timeScale);
				}else{
					batch[i1].startTimer = 0f;
					batch[i1].leaveTimer += startupDelta*(500f+batch[i1].timeScale);
				}
				
				
				for (int j1 = 0; j1 < batchButtonList[i1].numbers.Length; j1++) {
					int i = batchButtonList[i1].numbers[j1];
					
				//batch Active - Curve
				try{
				  // offset is 0 when the button sits in its slot and 1 when it has slid fully
				  // away. Entering uses 1 minus the enter curve and leaving uses the leave curve,
				  // both clamped to 0..1. Exceptions are logged and the button keeps its previous
				  // offset.
				  if (batch[slideButtons[i].batch] != null && slideButtons[i].batch == i1) {
					if (batch[slideButtons[i].batch].isOn) {
						slideButtons[i].offset = Mathf.Clamp(1f - SIN.GetSIN(batch[i1].startTimer, slideButtons[i].enterCurve), 0f, 1f);
					}else{
						slideButtons[i].offset = Mathf.Clamp(SIN.GetSIN(batch[i1].leaveTimer, slideButtons[i].leaveCurve), 0f, 1f);
					}
				  }
				}catch(System.Exception e){
					Debug.LogError(e);
				}
					
				// The button is pushed from its slot by (button + batch offsetDistance) × screen
				// size × offset: offsetDir 0 moves down, 1 right, 2 up and 3 left, with GUI y
				// growing downward. E.g. 0.1 + 0.2 on an 800 px tall screen at offset 0.5 moves
				// 120 px. Any other offsetDir leaves vPos unchanged.
				if (batch[slideButtons[i].batch].involveOffset) {
					switch (slideButtons[i].offsetDir) {
						case 0:
						   slideButtons[i].vPos = new Vector2(GetXButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].xHalfOffset, slideButtons[i].customPosition), GetYButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].yHalfOffset, slideButtons[i].customPosition)+ (slideButtons[i].offsetDistance+batch[i1].offsetDistance)*Screen.height*slideButtons[i].offset);
						break;
						
						case 1:
						   slideButtons[i].vPos = new Vector2(GetXButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].xHalfOffset, slideButtons[i].customPosition) + (slideButtons[i].offsetDistance+batch[i1].offsetDistance)*Screen.width*slideButtons[i].offset, GetYButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].yHalfOffset, slideButtons[i].customPosition));
						break;
						
						case 2:
						   slideButtons[i].vPos = new Vector2(GetXButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].xHalfOffset, slideButtons[i].customPosition), GetYButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].yHalfOffset, slideButtons[i].customPosition) - (slideButtons[i].offsetDistance+batch[i1].offsetDistance)*Screen.height*slideButtons[i].offset);
						break;
						
						case 3:
						   slideButtons[i].vPos = new Vector2(GetXButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].xHalfOffset, slideButtons[i].customPosition) - (slideButtons[i].offsetDistance + batch[i1].offsetDistance)*Screen.width*slideButtons[i].offset, GetYButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].yHalfOffset, slideButtons[i].customPosition));
						break;
					}
				}else{
					slideButtons[i].vPos = new Vector2(GetXButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].xHalfOffset, slideButtons[i].customPosition), GetYButtonPos(slideButtons[i].position, batch[slideButtons[i].batch].yHalfOffset, slideButtons[i].customPosition));
				}
				
				
				// With involveScale the size shrinks by (1 − offset), and half the removed size is
				// subtracted from vPos; e.g. width 176 at offset 0.5 gives vScale.x 88 and shifts
				// vPos.x by 44.
				if (batch[i1].involveScale) {
					slideButtons[i].vScale = new Vector2(GetXButtonSize(i)*(1f-slideButtons[i].offset), GetYButtonSize(i)*(1f-slideButtons[i].offset));
					slideButtons[i].vPosScaleAdd = new Vector2(GetXButtonSize(i)*slideButtons[i].offset*0.5f, GetYButtonSize(i)*slideButtons[i].offset*0.5f);
				}else{
					slideButtons[i].vScale = new Vector2(GetXButtonSize(i), GetYButtonSize(i));
					slideButtons[i].vPosScaleAdd = new Vector2(0f, 0f);
				}
				slideButtons[i].vPos -= slideButtons[i].vPosScaleAdd;
				}
			}
		}
	}
	
	
	void OnGUI () {
		// Lower GUI.depth draws on top, so these buttons cover the tutorial text drawn at depth
		// 95.
		GUI.depth = 70;
		// OnGUI runs once per GUI event, several times a frame; measuring only on Repaint keeps
		// startupDelta the time between drawn frames.
		if (Event.current.type == EventType.Repaint) {
			startupDelta = Time.realtimeSinceStartup - lastStartupTime;
			lastStartupTime = Time.realtimeSinceStartup;
		}
		debug = 0f;
		UpdateMainButtonManager(true);
	}
	
	public void ResetOrderNo() {
		orderNo = 0;
	}
	
	/// <summary>
	/// Hit-tests one touch against visible, fully entered buttons of active batches under the same
	/// freeze rules as drawing. It returns true on the first hit and does not set orderNo.
	/// </summary>
	public bool UpdateMainButtonManagerSpecific(Touch touch) {
		
		for (int i = 0; i < batch.Length; i++) {
			if (batch[i].leaveTimer < 0.6f || (batch[i].isOn && Time.realtimeSinceStartup>0.5f)) {
				for (int j = 0; j < slideButtons.Length; j++) {
					if (slideButtons[j].offset < 0.6f && !slideButtons[j].hidden && slideButtons[j].batch == i) {
						
						// Touch positions count from the bottom of the screen and GUI positions
						// from the top, hence the y flip.
						Vector2 mPos = new Vector2(touch.position.x, Screen.height - touch.position.y);
						if (mPos.x > slideButtons[j].vPos.x && mPos.y > slideButtons[j].vPos.y && mPos.x < slideButtons[j].vPos.x - slideButtons[j].vScale.x && mPos.y < slideButtons[j].vPos.y - slideButtons[j].vScale.y && freezeTimer <= 0f && freezeTimerTimescale <= 0f && slideButtons[j].offset == 0f) {
							
							return true;
						}
						
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Visits batches that are on (after the first half second of real time) or still leaving, and
	/// their buttons with offset below 0.6. For each it picks the image and label, records touches
	/// on fully entered buttons, then draws a RepeatButton.
	/// </summary>
	public void UpdateMainButtonManager(bool draw) {
		for (int i = 0; i < batch.Length; i++) {
			if (batch[i].leaveTimer < 0.6f || (batch[i].isOn && Time.realtimeSinceStartup>0.5f)) {

					for (int j = 0; j < slideButtons.Length; j++) {
						if (slideButtons[j].offset < 0.6f && slideButtons[j].batch == i) {
							debug++;
							// Later checks override earlier ones: alternateImageOnPressHandle
							// shows alternateImage even when the button is not blinking.
							content.image = slideButtons[j].image;
								if (slideButtons[j].blink && mig) {
									content.image = slideButtons[j].alternateImage;
								}
								if (slideButtons[j].alternateImageOnPressHandle) {
									content.image = slideButtons[j].alternateImage;
								}
								
								// The percentage is truncated to one decimal: energy 1 of energy2
								// 3 gives (int)333.3 = 333, shown as 33.3%. At or above energy2
								// the label is DONE, and with energyOn false it is a single space.
								if (slideButtons[j].energyOn  && slideButtons[j].precentOn && slideButtons[j].energy < slideButtons[j].energy2) {
									slideButtons[j].energyPrecent = (((int)(slideButtons[j].energy/slideButtons[j].energy2 * 1000f))/10f);
									content.text = slideButtons[j].energyPrecent+"%";
								}else if (slideButtons[j].energyOn  && slideButtons[j].showMinuteSeconds && slideButtons[j].energy < slideButtons[j].energy2 ) {
									content.text = slideButtons[j].ConvertFloatToMinuteSeconds(slideButtons[j].energy) + " / " + slideButtons[j].ConvertFloatToMinuteSeconds(slideButtons[j].energy2);
								}else if (slideButtons[j].energyOn && slideButtons[j].energy < slideButtons[j].energy2) {
									content.text = (slideButtons[j].energy) + "/" + (slideButtons[j].energy2);
								}else if (slideButtons[j].energyOn && slideButtons[j].energy >= slideButtons[j].energy2) {
									content.text = "DONE";
								}else{
									content.text = " ";
								}
								
							if (!slideButtons[j].hidden) {
								
								// Each current touch is checked, and a later match overwrites
								// orderNo from an earlier one.
								if (Input.touchCount>0) {
									for (int ii = 0; ii < Input.touchCount; ii++) {
										
									Vector2 mPos = new Vector2(Input.touches[ii].position.x, Screen.height - Input.touches[ii].position.y);
									if (mPos.x > slideButtons[j].vPos.x && mPos.y > slideButtons[j].vPos.y && mPos.x < slideButtons[j].vPos.x - slideButtons[j].vScale.x && mPos.y < slideButtons[j].vPos.y - slideButtons[j].vScale.y && freezeTimer <= 0f && freezeTimerTimescale <= 0f && slideButtons[j].offset == 0f) {
										if (!slideButtons[j].useAlternativeButtonOrder) {
											orderNo = j+1;
											posOfLastButtonTouch = Input.touches[ii].position;
										}else{
											alternativeOrderNo = j+1;
											posOfLastButtonTouch = Input.touches[ii].position;
										}
									}
									}
								}
								
							// Drawing and click recording start only after the level has run one
							// second. RepeatButton keeps returning true while held, so orderNo is
							// reassigned until it is reset.
							if (Time.timeSinceLevelLoad > 1f && draw) {
							if (GUI.RepeatButton(new Rect(slideButtons[j].vPos.x, slideButtons[j].vPos.y, -slideButtons[j].vScale.x, -slideButtons[j].vScale.y), content, styles[slideButtons[j].guiStyle]) && slideButtons[j].offset == 0f) {
								if (!slideButtons[j].useAlternativeButtonOrder) {
									orderNo = j+1;
									posOfLastButtonClick = Input.mousePosition;
								}else{
									alternativeOrderNo = j+1;
									posOfLastButtonClick = Input.mousePosition;
								}
							}
							}
							}
						}
					}
			}
		}
	}
	
	public void DeacitvateAllBatches() {
		for (int i = 0; i < batch.Length; i++) {
			batch[i].isOn = false;
		}
	}
	
	/// <summary>
	/// Snapshots each batch's isOn; RetrieveListOfActiveBatches writes the snapshot back, so the
	/// pair saves and restores which batches were showing.
	/// </summary>
	public void MakeListOfActiveBatches() {
		activeBatchList = new bool[batch.Length];
		for (int i = 0; i < batch.Length; i++) {
			if (batch[i].isOn) {
				activeBatchList[i] = true;
			}else{
				activeBatchList[i] = false;
			}
		}
	}
	/// <summary>
	/// Expects activeBatchList to match batch in length, as Awake and MakeListOfActiveBatches build
	/// it.
	/// </summary>
	public void RetrieveListOfActiveBatches() {
		for (int i = 0; i < activeBatchList.Length; i++) {
			if (activeBatchList[i]) {
				batch[i].isOn = true;
			}else{
				batch[i].isOn = false;
			}
		}	
	}
	
	/// <summary>
	/// Turns on batch 14 without touching the others, so batch needs at least 15 entries.
	/// </summary>
	public void RestoreAchievmentBatch() {
		batch[14].isOn = true;
	}
	
	/// <summary>
	/// Maps grid slot 0–23 to column slot % 6 (any other value gives −1), adds 0.5 for halfOffset
	/// plus customPosition.x, and scales by a sixth of the screen width (integer division). It then
	/// applies the bDS gap, stretch and total offset. Example: slot 8 on a 1200 px screen with
	/// gap.x 0.01, stretch 1 and no offsets gives 200 × 2 + 12 = 412.
	/// </summary>
	float GetXButtonPos(int number, bool halfOffset, Vector2 additonalOffset) {
		
		float xPos = Screen.width/6;
		float position = 0f;
		if (number == 0) {
			position = 0f;
		}else
		if (number == 1)  {
			position = 1f;
		}else
		if (number == 2)  {
			position = 2f;
		}else
		if (number == 3) {
			position = 3f;
		}else
		if (number == 4) {
			position = 4f;
		}else
		if (number == 5) {
			position = 5f;
		}else
		if (number == 6) {
			position = 0f;
		}else
		if (number == 7) {
			position = 1f;
		}else
		if (number == 8) {
			position = 2f;
		}else
		if (number == 9) {
			position = 3f;
		}else
		if (number == 10) {
			position = 4f;
		}else
		if (number == 11) {
			position = 5f;
		}else
		if (number == 12) {
			position = 0f;
		}else
		if (number == 13) {
			position = 1f;
		}else
		if (number == 14 ) {
			position = 2f;
		}else
		if (number == 15) {
			position = 3f;
		}else
		if (number == 16) {
			position = 4f;
		}else
		if (number == 17) {
			position = 5f;
		}else
		if (number == 18 ) {
			position = 0f;
		}else
		if (number == 19) {
			position = 1f;
		}else
		if (number == 20) {
			position = 2f;
		}else
		if (number == 21) {
			position = 3f;
		}else
		if (number == 22) {
			position = 4f;
		}else
		if (number == 23) {
			position = 5f;
		}else{
			position = -1f;
		}
	
		
		if (halfOffset) {
			position += 0.5f;
		}
				position += additonalOffset.x;
		xPos *= position;
		xPos += bDS.buttonGap.x*Screen.width;
		xPos *= bDS.buttonStrech.x;
		xPos += bDS.butonTotalOffset.x*Screen.width;
		return xPos;
	}
	
	float GetXButtonPos(float number, bool halfOffset) {
		
		int num = (int)number;
		num /= 4;
		num *= 6;
		
		float position = number -= num;
	
		
		if (halfOffset) {
			position += 0.5f;
		}
		return position;
	}
	
	/// <summary>
	/// Same scheme vertically: slot / 6 gives row 0–3 (else −1) over a quarter of the screen
	/// height. Example: slot 8 on an 800 px screen with gap.y 0.01 gives 200 × 1 + 8 = 208.
	/// </summary>
	float GetYButtonPos(int number, bool halfOffset, Vector2 additonalOffset) {
		
		float yPos = Screen.height/4;
		float position = 0f;
		if (number == 0) {
			position = 0f;
		}else
		if (number == 1)  {
			position = 0f;
		}else
		if (number == 2)  {
			position = 0f;
		}else
		if (number == 3) {
			position = 0f;
		}else
		if (number == 4) {
			position = 0f;
		}else
		if (number == 5) {
			position = 0f;
		}else
		if (number == 6) {
			position = 1f;
		}else
		if (number == 7) {
			position = 1f;
		}else
		if (number == 8) {
			position = 1f;
		}else
		if (number == 9) {
			position = 1f;
		}else
		if (number == 10) {
			position = 1f;
		}else
		if (number == 11) {
			position = 1f;
		}else
		if (number == 12) {
			position = 2f;
		}else
		if (number == 13) {
			position = 2f;
		}else
		if (number == 14 ) {
			position = 2f;
		}else
		if (number == 15) {
			position = 2f;
		}else
		if (number == 16) {
			position = 2f;
		}else
		if (number == 17) {
			position = 2f;
		}else
		if (number == 18 ) {
			position = 3f;
		}else
		if (number == 19) {
			position = 3f;
		}else
		if (number == 20) {
			position = 3f;
		}else
		if (number == 21) {
			position = 3f;
		}else
		if (number == 22) {
			position = 3f;
		}else
		if (number == 23) {
			position = 3f;
		}else{
			position = -1f;
		}
	
		if (halfOffset) {
			position += 0.5f;
		}
		position += additonalOffset.y;
		yPos *= position;
		yPos += bDS.buttonGap.y*Screen.height;
		yPos *= bDS.buttonStrech.y;
		yPos += bDS.butonTotalOffset.y*Screen.height;
		return yPos;
	}
	
	float GetYButtonPos(float number, bool halfOffset) {
		
		
		int num2 = (int)number;
		
		float num3 = number - num2;
		
		float height = GetYButtonPos((float)num2, false);
		
		float position = height + num3;
	
		if (halfOffset) {
			position += 0.5f;
		}
		return position;
	}
	
	/// <summary>
	/// One grid cell's width minus the gap on both sides, times stretch; e.g. 1200 px with gap.x
	/// 0.01 gives 200 − 24 = 176.
	/// </summary>
	float GetXButtonSize(int number) {
		float buttonWidthElement = Screen.width/6;
		
		buttonWidthElement -= bDS.buttonGap.x*Screen.width*2f;
		
		buttonWidthElement *= bDS.buttonStrech.x;
		return buttonWidthElement;
	}
	
	float GetYButtonSize(int number) {
		float buttonHeightElement = Screen.height/4;
		
		buttonHeightElement -= bDS.buttonGap.y*Screen.height*2f;
		
		buttonHeightElement *= bDS.buttonStrech.y;
		
		return buttonHeightElement;
	}
}

/// <summary>
/// Per-button settings plus state that SlideButtonManager writes each frame: offset, vPos, vScale,
/// vPosScaleAdd and energyPrecent.
/// </summary>
[System.Serializable]
public class SlideButton {
	
	public string title;
	public bool alternateImageOnPressHandle = false;
	public bool hidden = false;
	/// <summary>
	/// Index into SlideButtonManager.batch; changing it at runtime needs the manager's index cache
	/// rebuilt, as the goSwap path does.
	/// </summary>
	public int batch;
	public int alternateBatch;
	public int enterCurve = 31;
	public int leaveCurve = 31;
	public int guiStyle;
	/// <summary>
	/// Grid slot 0–23, read left to right and top to bottom in rows of six.
	/// </summary>
	public int position;
	public Vector2 vPos;
	public Vector2 vPosScaleAdd;
	public Vector2 vScale;
	public Texture2D image;
	
	public Texture2D alternateImage;
	
	public bool useRealtime;
	public float enterTimeBonus = 0f;
	public float leaveTimeBonus = 0f;
	public float timeOffset = 0f;
	public float offsetDistance = 0f;
	public int offsetDir;
	
	public float offset;
	
	public bool customPositionOn;
	/// <summary>
	/// Added to the slot in cell units before scaling; e.g. x 0.8 moves the button 0.8 of a column
	/// to the right.
	/// </summary>
	public Vector2 customPosition;
	
	public float energy;
	public float energy2;
	public bool energyOn = false;
	public float energyPrecent;
	public int energyBorderStyle;
	public int energyBarStyle;
	public bool precentOn = false;
	
	public bool blink = false;
	
	
	public bool changeImageOnPress = false;
	
	
	public bool showMinuteSeconds;
	
	public bool useAlternativeButtonOrder;
	
	/// <summary>
	/// Swapping twice restores the original batch.
	/// </summary>
	public void SwapBatch() {
		int previousBatch = batch;
		batch = alternateBatch;
		alternateBatch = previousBatch;
	}
	
	/// <summary>
	/// The integer part is minutes, and the fraction is read as hundredths scaled by 0.6 into
	/// seconds: 2.5 gives "2 m 30 s". Zero parts are left out, so 0 returns an empty string.
	/// </summary>
	public string ConvertFloatToMinuteSeconds (float timee) {
		string returnString = string.Empty;
		
		int minutes = (int)timee;
		if (minutes > 0) {
		returnString = minutes + " m ";
		}
		
		int seconds =  (int)(( timee - minutes)*100f * 0.6f);
		if (seconds > 0) {
			returnString += seconds + " s";
		}
		

		return returnString;
		}

}

/// <summary>
/// A group of buttons that slide in and out together; SlideButtonManager drives startTimer and
/// leaveTimer from isOn.
/// </summary>
[System.Serializable]
public class ButtonBatch {
	
	
	public string title;
	public float startTimer;
	public float leaveTimer;
	
	public bool isOn = false;
	
	public float mainTime;
	public float enterTime;
	public float leaveTime;
	
	/// <summary>
	/// Added to 500 to form the timer rate: 1 gives 501, while 500 gives 1000 and doubles the
	/// speed.
	/// </summary>
	public float timeScale = 1f;
	
	public bool involveScale;
	public bool involveOffset;
	public bool xHalfOffset;
	public bool yHalfOffset;
	
	/// <summary>
	/// Added to each button's offsetDistance when involveOffset is set.
	/// </summary>
	public float offsetDistance = 1f;
	
	public SlideButton[] buttons;
	
	public bool ownsButtons;
}


/// <summary>
/// Fractions of screen size: buttonGap is added to positions and subtracted twice from cell size,
/// buttonStrech multiplies both, and butonTotalOffset shifts positions after stretching.
/// </summary>
[System.Serializable]
public class ButtonDisplayParams {
	
	public Vector3 buttonGap;
	public Vector3 butonTotalOffset;
	public Vector3 buttonStrech;
	public float offsetMultiply;
}


/// <summary>
/// Holds one batch's button indices for the cache.
/// </summary>
[System.Serializable]
public class intCont {
	
	public int[] numbers;
}
