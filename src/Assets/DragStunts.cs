/*
 * Runs a drag minigame in which the player holds the main button and drags it through a sequence
 * of slots from a PuzzleItem before a timer runs out. EnableDrag picks the puzzle and sets flags,
 * and each frame Update calls a fixed chain: read the finger, move the button, test snapping,
 * count down the timer, then drive the fades, blink and rotator. Slot coordinates are fractions of
 * allowedArea and are turned into world positions by ReusableUI. Flags such as enableDrag,
 * cutMeSomeSlackInTheBeggining and selfDestructMainDrag pass requests between methods across
 * frames, so the call order in Update matters.
 */
using UnityEngine;

public class DragStunts : MonoBehaviour 
{

	/// <summary>
	/// One-shot requests consumed by OnOffScreen while the timer runs; offScreen is also passed to
	/// every SetObjectTransformOnUI call.
	/// </summary>
	public bool offScreen;
	public bool onScreen;

	public float test;
	public int enableComboNr;
	public int level;

	
	private ReusableUI rUI;
	public GameObject mainButton;
	public GameObject slot;
	public GameObject timer;

	public float timerTime;
	public float timerMaxTime;
	public bool timerOn;
	public bool victory;

	public bool enableDrag;
	public bool allowForCreation;

	public TextMesh slotText;

	
	/// <summary>
	/// Fraction of screen width and height where dragging is allowed; slot coordinates are scaled
	/// by it, so a slot at (1,1) sits at the area's far corner.
	/// </summary>
	public Vector2 allowedArea;
	/// <summary>
	/// Half-width of the square snap tolerance, in area-normalized units like the slot coordinates.
	/// </summary>
	public float snapArea;
	public PuzzleItem selectedPuzzleItem;
	public int slotNr;
	public bool selfDestructMainDrag;

	public PuzzleItem[] puzzleItems;

	public GameObject rotator;

	public Vector3 CurrentTouch;
	public Vector2 CurrentTouch2D;
	public Vector3 snapTo2D;
	public Vector3 snapTo3D;
	public float blikTimer;
	
	public Material mainMaterial;
	public float slotScale;
	public float mainButtonScale;
	public AnimationCurve fadeIn;
	public AnimationCurve fadeOut;
	public float enterSmallSlotCounter;

	/// <summary>
	/// Fraction of the mean screen side; for example 0.1 on 1920x1080 gives 0.1*1500 = 150 px of
	/// allowed finger jump per frame.
	/// </summary>
	public float touchBounds;
	public bool isTouching;
	/// <summary>
	/// Set by EnableDrag so the first touch is accepted wherever it lands instead of being checked
	/// against the old CurrentTouch.
	/// </summary>
	public bool cutMeSomeSlackInTheBeggining;
	/// <summary>
	/// Makes slot labels start at 0 instead of 1 and seeds the first tracked touch at slot 0.
	/// </summary>
	public bool sequenceDelayedByOne;

	public Texture2D[] textures;

	/// <summary>
	/// Caching the base scales is required because the fade methods multiply from them each frame.
	/// timerTime starts at -1, so the first UpdateTimer takes its expiry branch, hiding the timer
	/// and parking the slot until a drag is armed.
	/// </summary>
	void Start () 
	{
		rUI = GameObject.Find("ReusableUI").GetComponent<ReusableUI>();
		timerTime = -1;
		slotScale = slot.transform.localScale.z;
		mainButtonScale = mainButton.transform.localScale.z;
	}

	/// <summary>
	/// ManageTouches must come first because later calls read CurrentTouch and isTouching.
	/// DebugEnableDrag runs before UpdateTimer, so a drag armed here starts its timer in the same
	/// frame.
	/// </summary>
	void Update () 
	{
		ManageTouches();
		DebugEnableDrag();
		MainUpdateOnTouch();
		AfterVictory();
		UpdateMainDrag();
		PotentialSnapMainToSlot();
		UpdateTimer();
		UpdateBlink();
		UpdateEnterFadeInSlotAndMain();
		UpdateEnterFadeSlot();
		UpdateRotator();
		OnOffScreen();
	}


	/// <summary>
	/// Re-places the slot and button with the new offScreen value, then clears the flag. offScreen
	/// is cleared after SetSlot, so SetSlot still sees it set.
	/// </summary>
	public void OnOffScreen()
	{
		if(onScreen && timerOn)
		{
			SetSlot(selectedPuzzleItem,slotNr);
			MainUpdateOnTouch();
			onScreen = false;
			timer.GetComponent<Renderer>().enabled = true;
		}
		if(offScreen && timerOn)
		{
			SetSlot(selectedPuzzleItem,slotNr);
			MainUpdateOnTouch();
			offScreen = false;
			timer.GetComponent<Renderer>().enabled = false;
		}
	}	
	

	public void ManageTouches () 
	{
		Vector3 touchMine = new Vector3(0,.5f,0);

		// Real touches take priority over the mouse; with several fingers, the one nearest the
		// tracked point is used.
		if(Input.touches.Length>0)
		{
			isTouching = true;
			touchMine = SelectClosestTouchFromAllTouches();
		}
		else if(Input.GetMouseButton(0))
		{
			isTouching = true;
			touchMine = Input.mousePosition;
		}
		else
		{
			isTouching = false;
		}

		if(isTouching)
		{
			int touchBoundsInPixels = (int)(touchBounds * ((Screen.width + Screen.height) / 2f));
	
			if(cutMeSomeSlackInTheBeggining)
			{
				cutMeSomeSlackInTheBeggining = false;
				CurrentTouch = touchMine;
				CurrentTouch2D = rUI.ConvertCoordsToProportions(CurrentTouch);

				// Replaces the tracked point with slot 0's pixel position, so the next frame's
				// jump check measures from slot 0. For example, slot (0.5,0.5), area (0.8,1) and
				// screen 1000x800 give (400,400). CurrentTouch2D keeps the real touch.
				if(sequenceDelayedByOne)
				{
					CurrentTouch = new Vector3
					(
						selectedPuzzleItem.slots[0].x * allowedArea.x * Screen.width,
						selectedPuzzleItem.slots[0].y * allowedArea.y * Screen.height,
						0
					);
				}
			}
			else if( CurrentTouch.x > touchMine.x - touchBoundsInPixels && CurrentTouch.x < touchMine.x + touchBoundsInPixels
				&&
				CurrentTouch.y > touchMine.y - touchBoundsInPixels && CurrentTouch.y < touchMine.y + touchBoundsInPixels     )
			{
				CurrentTouch = touchMine;
				CurrentTouch2D = rUI.ConvertCoordsToProportions(CurrentTouch);
			}
			else
			{
				isTouching = false;
			}
		}
	}

	/// <summary>
	/// Starts from a fixed candidate and replaces it only with a strictly closer touch. If every
	/// touch is farther from CurrentTouch than that candidate, the candidate itself is returned.
	/// </summary>
	public Vector3 SelectClosestTouchFromAllTouches()
	{
		Vector3 closestTouch = new Vector3(-666,.5f * Screen.height,0);

		
		for(int i = 0; i < Input.touchCount; i++)
		{
			
			Vector3 touchPos = new Vector3( Input.touches[i].position.x, Input.touches[i].position.y, 0);
			float distanceToThis = Vector3.Distance(touchPos, CurrentTouch);
			float distanceToClosest = Vector3.Distance(closestTouch, CurrentTouch);
			if(distanceToThis < distanceToClosest)
			{
				closestTouch = touchPos;
			}
		}

		return closestTouch;
	}

	public void MainUpdateOnTouch()
	{
		if(isTouching && !victory)
		{
			Vector3 thisMainPos = mainButton.transform.position;
			Vector2 touchProportions = rUI.ConvertCoordsToProportions(CurrentTouch);
	
			// Only the upper limits are tested; the area is taken from the lower-left origin up to
			// allowedArea.
			if(touchProportions.x < allowedArea.x && touchProportions.y < allowedArea.y && !selfDestructMainDrag && allowForCreation)
			{
				rUI.SetObjectTransformOnUI(ref thisMainPos,touchProportions,.1f,offScreen);
				mainButton.transform.position = thisMainPos;
				mainButton.GetComponent<Animation>().Play("idle");
			}
			else if(!mainButton.GetComponent<Animation>().isPlaying && !selfDestructMainDrag)
			{
				mainButton.GetComponent<Animation>().Play("break");
				// -1 makes UpdateTimer, which runs later in this frame, take its expiry branch.
				timerTime = -1;
				selfDestructMainDrag = true;
				allowForCreation = false;
			}
		}
		else
		{
			// With no touch, offScreen parks the button at a fixed coordinate, and onScreen with a
			// running timer re-places it at the last tracked point.
			if(offScreen)
			{
				mainButton.transform.position = new Vector3(666,666,666);
			}
			else if(onScreen && timerOn)
			{
				Vector3 thisMainPos = mainButton.transform.position;
				Vector2 touchProportions = rUI.ConvertCoordsToProportions(CurrentTouch);
				rUI.SetObjectTransformOnUI(ref thisMainPos,touchProportions,.1f,offScreen);
				mainButton.transform.position = thisMainPos;
				mainButton.GetComponent<Animation>().Play("idle");
			}

		}
	}
	
	public void PotentialSnapMainToSlot()
	{
		// The last 0.3 s are left to the shrink fade in UpdateEnterFadeInSlotAndMain, so no
		// snapping happens then.
		if(timerOn && timerTime>.3f)
		{
			Vector2 touchProportions = rUI.ConvertCoordsToProportions(CurrentTouch);
			// Converts screen proportions into area-normalized space to match the slot
			// coordinates; for example touch x 0.4 with area x 0.8 gives 0.5.
			touchProportions = new Vector2 (touchProportions.x/allowedArea.x , touchProportions.y/allowedArea.y);
			
			if( touchProportions.x 	> selectedPuzzleItem.slots[slotNr].x - snapArea && 
				touchProportions.x 	< selectedPuzzleItem.slots[slotNr].x + snapArea && 
				touchProportions.y	> selectedPuzzleItem.slots[slotNr].y - snapArea &&
				touchProportions.y 	< selectedPuzzleItem.slots[slotNr].y + snapArea)
			{
				float mainButtonHeight = mainButton.transform.position.y;
				snapTo3D = new Vector3(slot.transform.position.x,mainButtonHeight ,slot.transform.position.z);
				snapTo2D = new Vector2(selectedPuzzleItem.slots[slotNr].x , selectedPuzzleItem.slots[slotNr].y);
				blikTimer=1;
				enterSmallSlotCounter = 1;
				// Lower levels drop slots from the end. With 10 slots, subtractMult 2 and level 1,
				// 4 slots are dropped, so reaching slot index 5 wins.
				int slotsToSubtract = selectedPuzzleItem.subtractMult * (3-level);
				if(slotNr < (selectedPuzzleItem.slots.Length - 1 - slotsToSubtract))
				{
					slotNr++;
					SetSlot(selectedPuzzleItem, slotNr);
				}
				else if(!victory)
				{
					victory = true;
					// Starting at 0.3 makes AfterVictory count down through the fade window
					// instead of UpdateTimer.
					timerTime = .3f;
					timer.GetComponent<Renderer>().enabled = false;
					timerOn = false;
					
					slot.transform.position = new Vector3(666,666,666);
				}
				
			}
			// Keeps the button pinned to the last reached slot while the finger stays within
			// snapArea of it.
			if(touchProportions.x 	> snapTo2D.x - snapArea && 
				touchProportions.x 	< snapTo2D.x + snapArea && 
				touchProportions.y	> snapTo2D.y - snapArea &&
				touchProportions.y 	< snapTo2D.y + snapArea)
			{
				float mainButtonHeight = mainButton.transform.position.y;
				mainButton.transform.position = new Vector3(snapTo3D.x,mainButtonHeight ,snapTo3D.z);
				
			}
		}
	}

	public void DebugEnableDrag()
	{
		Vector2 mousePos = rUI.ConvertCoordsToProportions(Input.mousePosition);
		// A click in the left tenth of the screen arms a drag from the inspector values.
		if(mousePos.x<.1f && Input.GetMouseButtonDown(0))
		{
			EnableDrag(sequenceDelayedByOne, enableComboNr, level);
		}
	}
	
	/// <summary>
	/// Only arms the drag: the timer itself starts in the next UpdateTimer through the enableDrag
	/// flag, and timerMaxTime must be set first so the countdown uses the new puzzle's time.
	/// </summary>
	public void EnableDrag(bool delayFirst, int puzzleNr, int level1)
	{
		level = level1;
		selectedPuzzleItem = puzzleItems[puzzleNr];
		cutMeSomeSlackInTheBeggining = true;
		slotNr = 0;
		allowForCreation = true;
		victory = false;
		SetSlot(selectedPuzzleItem,slotNr);
		enterSmallSlotCounter = 1;

		enableDrag = true;
		mainMaterial.SetTexture("_MainTex", textures[puzzleItems[puzzleNr].texNr]);
		timerMaxTime = puzzleItems[puzzleNr].time;
	}

	/// <summary>
	/// While "break" plays, dragging stays locked. When it ends, the button is moved once to a
	/// point derived from rUI.LowerLeft. allowForCreation stays false until the next EnableDrag.
	/// </summary>
	public void UpdateMainDrag()
	{
		if(mainButton.GetComponent<Animation>().IsPlaying("break"))
		{
			selfDestructMainDrag = true;
			allowForCreation = false;
		}
		if(!mainButton.GetComponent<Animation>().isPlaying)
		{
		}
		if(!mainButton.GetComponent<Animation>().isPlaying && selfDestructMainDrag)
		{
			float mirrorX = rUI.LowerLeft.transform.position.x;
			// x and z are LowerLeft's coordinates doubled; y is unchanged.
			mainButton.transform.position = new Vector3 (rUI.LowerLeft.transform.position.x + mirrorX , rUI.LowerLeft.transform.position.y , rUI.LowerLeft.transform.position.z + rUI.LowerLeft.transform.position.z);
			selfDestructMainDrag = false;
		}
	}

	public void IsInAllowedArea()
	{
		
	}
	
	public void UpdateTimer()
	{
		
		if(timerOn)
		{
			timerTime -= Time.deltaTime;
		}
		// Also catches the -1 set by Start and MainUpdateOnTouch, and an overshoot below zero from
		// AfterVictory's countdown.
		if(timerTime <0)
		{
			timerOn = false;
			timerTime = 0;
			timer.GetComponent<Renderer>().enabled = false;
			mainButton.GetComponent<Animation>().Play("break");
			// Moves the last snap target far outside the normalized range, so the pinning test in
			// PotentialSnapMainToSlot cannot match.
			snapTo2D = new Vector2(666,666);
			snapTo3D = new Vector3(0,0,0);
			slotNr = 0;
			slot.transform.position = new Vector3(666,666,666);

			selfDestructMainDrag = true;
		}
		if(enableDrag)
		{
			enableDrag = false;
			timerTime = timerMaxTime;
			timerOn = true;
			timer.GetComponent<Renderer>().enabled = true;
		}
		
		// Offset is half the remaining fraction, from 0.5 when full to 0 at expiry; for example 5
		// s left of 10 gives 0.25. sharedMaterials changes the material for every renderer using
		// it.
		float uvTimerOffset = timerTime / timerMaxTime;
		uvTimerOffset = uvTimerOffset / 2;
		
		timer.GetComponent<Renderer>().sharedMaterials[0].SetTextureOffset("_MainTex", new Vector2(0, uvTimerOffset));

		
	}

	public void SetSlot(PuzzleItem item, int nr)
	{
		Vector3 allowedSlotPos = Vector3.zero;
		
		// Scales the area-normalized slot into screen proportions and places it using -.3f where
		// the main button uses .1f.
		rUI.SetObjectTransformOnUI
		(
			ref allowedSlotPos,
			new Vector2(item.slots[nr].x * allowedArea.x,item.slots[nr].y * allowedArea.y),
			-.3f,
			offScreen
		);
		
		slot.transform.position = allowedSlotPos;

		int thisNr = nr;
		nr++;
		// Label is 1-based unless sequenceDelayedByOne is set; for example slot index 0 shows "1"
		// normally and "0" when it is set.
		slotText.text = sequenceDelayedByOne ?thisNr.ToString(): nr.ToString();
	}

	/// <summary>
	/// blikTimer is set to 1 on each snap and decays at 3 per second, so the flash lasts about 0.33
	/// s. The grey level is written into _Color with zero alpha.
	/// </summary>
	public void UpdateBlink()
	{
		if(blikTimer>0)
		{
			blikTimer -= Time.deltaTime * 3;
		}
		else 
		{
			blikTimer = 0;
		}
		blikTimer = Mathf.Clamp01(blikTimer);
		mainMaterial.SetColor("_Color", new Color(blikTimer, blikTimer, blikTimer,  0));
	}

	public void UpdateEnterFadeSlot()
	{
		if(enterSmallSlotCounter>0)
		{
			enterSmallSlotCounter -= Time.deltaTime * 3;
		}
		else 
		{
			enterSmallSlotCounter = 0;
		}
		enterSmallSlotCounter = Mathf.Clamp01(enterSmallSlotCounter);

		// The counter falls from 1 to 0 in about 0.33 s, so fadeIn is sampled from 0 to 1. Scale
		// is applied only outside the final 0.3 s to avoid overriding the fade-out.
		float enter = fadeIn.Evaluate(1 - enterSmallSlotCounter);
		
		if(timerTime >= .3f)
		{
			slot.transform.localScale = new Vector3(enter * slotScale, enter * slotScale, enter * slotScale);
		}

	}

	public void UpdateEnterFadeInSlotAndMain()
	{
		// timerTime*3.3 maps 0.3 s to 0.99, so fadeOut is sampled from 0.01 up to 1 as time runs
		// out. The main button shrinks too only after a win.
		if(timerTime < .3f)
		{
			float time = timerTime * 3.3f;
			
			time = fadeOut.Evaluate(1 - time);
			float scaleWithTime = time * slotScale;
			float scaleWithTimeMain = time * mainButtonScale;
			slot.transform.localScale = new Vector3(scaleWithTime, scaleWithTime, scaleWithTime);

			if(victory)
			{
				mainButton.transform.localScale = new Vector3(scaleWithTimeMain, scaleWithTimeMain, scaleWithTimeMain);
			}
		}
		else
		{
			// This method runs before UpdateEnterFadeSlot, so with 0.3 s or more left the grow-in
			// scale set there replaces this full scale.
			slot.transform.localScale = new Vector3(slotScale, slotScale, slotScale);
			mainButton.transform.localScale = new Vector3(mainButtonScale, mainButtonScale, mainButtonScale);
		}
	}

	public void AfterVictory()
	{
		if(victory && !timerOn && timerTime > 0)
		{
			// The post-win fade runs at 0.7 speed, taking about 0.43 s from 0.3. A final step
			// below zero then sends UpdateTimer into its expiry branch.
			timerTime -= Time.deltaTime * .7f;
		}
	}

	/// <summary>
	/// Sets the texture, time and puzzle without arming the drag flags or timerOn.
	/// </summary>
	public void StartFromButton(Texture buttonImage, float time, int dragStuntNr)
	{
		mainMaterial.SetTexture("_MainTex", buttonImage);
		timerMaxTime = time;
		timerTime = time;
		selectedPuzzleItem = puzzleItems[dragStuntNr];	
	}

	public void UpdateRotator()
	{
		// Aims at the button on the rotator's own height, then keeps only the yaw, forcing x to
		// 270 and z to 0.
		rotator.transform.LookAt(new Vector3(mainButton.transform.position.x,rotator.transform.position.y,mainButton.transform.position.z));
		test = rotator.transform.localRotation.eulerAngles.y;
		rotator.transform.localRotation = Quaternion.Euler(270,test,0);
	}


}
