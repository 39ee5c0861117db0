/*
 * Turns a mouse drag, one touch, two touches or a corner touch-stick into normalized axis and
 * angle values, and draws on-screen markers for them. Each frame Update picks a pivot (centre) and
 * a pointer (mainTouch) and starts a gesture on the first press. A smoothed follower then chases
 * the pointer, giving scroll axes, a 0..1 strength and a clockwise heading from up in degrees.
 * RotSpec unwinds that heading across the 360/0 seam and feeds a second follower whose lag becomes
 * RotSwipe. OnGUI draws from the same state.
 */
using UnityEngine;
using System;

public class Swiping : MonoBehaviour {

    public Vector2 stickTouchPos;
	public int numberOfTouchstickTouch;
	public bool stickTouchExists;
	public Touch stickTouch;
	public bool touchInCircle;
	public Texture2D touchStickUnderlying;
	public Texture2D touchStick;
	public Texture2D touchStick2;
	public Texture2D touchStick3;
	
	public int touchCount;
	
	public bool showHelperBox = true;
	public Vector3 centre;
	public Vector3 mainTouch;
	private bool inputOn;
	
	private bool doubleTouch;

	public Texture2D image;

	public Vector3 mousePos;
	public Vector3 oldMousePos;
	public Vector3 mouseMagnitude;
	public Vector3 difference;
	public float magnitude;
	public Vector3 direction;

	public float followUpSpeed;
	/// <summary>
	/// Smoothed follower of mainTouch: it starts on the press point and closes part of the gap each
	/// frame, and the helper box and all headings are measured from it.
	/// </summary>
	public Vector3 oldMousePosEntity;             // must update
	public Vector3 oldMousePosDifference;

	public float oldMousePosMagnitude;
	public Vector3 lookAt;
	public float angle;
	/// <summary>
	/// Pointer distance from the follower, in pixels, that maps to full strength 1.
	/// </summary>
	public float maxMagnitude;

	public float mirrorAngles;
	public float normalizedMagnitude;
	public float normalizedAngles;
	public RotSpec rotspec;
	
	/// <summary>
	/// Helper box size as a fraction of screen width and height.
	/// </summary>
	public Vector2 markerSize;
	
	public bool tapped;
	public float globalDeltaTime, recentGlobalTime;
	
	public float YSCROLL, XSCROLL;
	
	/// <summary>
	/// Follower offsets in pixels that give a full ±1 scroll; e.g. a 30 px vertical offset with
	/// yScrollMax 60 gives YSCROLL 0.5, and 90 px clamps to 1.
	/// </summary>
	public float yScrollMax = 60, xScrollMax = 160;
	
	public GUIStyle emptyStyle;

	/// <summary>
	/// Stick sizes as fractions of the average screen side; the Real versions hold the pixel sizes
	/// computed by CalculateTouchStickPos.
	/// </summary>
	public Vector2 touchStickPosSize;
	public Vector2 touchStickPosSizeReal;
	public Vector2 touchStickStickPosSize;
	public Vector2 touchStickStickPosSizeReal;
	public CartBehav cart;
	
	void Awake()
	{
		cart = GameObject.Find("CartContainer").GetComponent<CartBehav>();
	}
	
    // Use this for initialization
    void Start ()
    {

    }

	/// <summary>
	/// Pad centre in screen coordinates (origin bottom-left), tucked into the bottom-right corner;
	/// e.g. 1920 wide with a 300 px pad gives (1770, 150).
	/// </summary>
	private Vector3 TouchStickCenter()
	{
		return new Vector3(Screen.width - touchStickPosSizeReal.y/2, 
			(touchStickPosSizeReal.y/2), 
			0);
	}

    // Update is called once per frame
    void Update ()
	{
		touchCount = Input.touchCount;
		stickTouchPos = stickTouch.position;
		
		touchStickPosSize.y = cart.config.touchJoystickSize;
		touchStickStickPosSize.y = touchStickPosSize.y * 0.52f;
        
            // Measured with realtimeSinceStartup, so the followers keep moving when Time.timeScale
            // is zero or lowered.
            globalDeltaTime = Time.realtimeSinceStartup - recentGlobalTime;
            recentGlobalTime = Time.realtimeSinceStartup;

            // Without the stick, one pointer steers around the screen centre, while two touches
            // make the first finger the pivot and the second the pointer; inputOn is left
            // unchanged in that case and in stick mode.
            if (!cart.config.touchJoystick)
            {
				if (Input.GetMouseButton(0))
				{
					
					inputOn = true;
					centre = new Vector3(Screen.width/2f, Screen.height/2f, 0);
					mainTouch = Input.mousePosition;
				}
				else if (Input.touchCount == 1)
				{
					
					inputOn = true;
					centre = new Vector3(Screen.width/2f, Screen.height/2f, 0);
					mainTouch = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0);
				}
				else if (Input.touchCount > 1)
				{
					centre =  new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0);
					mainTouch = new Vector3(Input.touches[1].position.x, Input.touches[1].position.y, 0);
				}
				else
				{
					inputOn = false;
				}
			}
			else
			{
				// A touch overrides the mouse when both are present, and only a touch moves the
				// pivot to the pad centre.
				if (Input.GetMouseButton(0))
				{
					mainTouch = Input.mousePosition;
				}
				if (Input.touchCount > 0)
				{
					mainTouch = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0);
					centre = TouchStickCenter();
				
				}
			}
			if (Input.touchCount > 0)
			{
				CalculateTouchStickPos();
				// stickTouchExists latches once any touch lands in the pad and stays true until
				// every finger lifts, while touchInCircle reflects only the last touch tested.
				for (int i = 0; i < Input.touchCount; i++)
				{
					if (isPointInCircle(
				Screen.width - touchStickPosSizeReal.y / 2, 
				touchStickPosSizeReal.y / 2, 
				touchStickPosSizeReal.y / 2, 
				Input.touches[i].position.x, 
				Input.touches[i].position.y))
	
					{
						touchInCircle = true;
						if (!stickTouchExists)
						{
							stickTouchExists = true;
						}
					}
					else
					{
						touchInCircle = false;
					}
				}
			}
			if (Input.touchCount == 0)
			{
				stickTouchExists = false;
			}
        if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
		{
			if (!tapped)                    // if first uprise
			{
				tapped = true;
				oldMousePos = mainTouch;
				
				oldMousePosEntity = oldMousePos;
				lookAt = Vector3.Normalize(oldMousePosEntity - centre);
				angle = Vector3.Angle(lookAt, Vector3.up);
				rotspec.rotFollowEntity = Vector3.Angle(lookAt, Vector3.up);
				// angle is unsigned (0..180 from up), so for points left of the pivot this yields
				// 360 - angle, a full clockwise heading; e.g. straight left gives angle 90,
				// mirrorAngles -90, heading 270.
				if (oldMousePosEntity.x < centre.x)
				{
					mirrorAngles = angle - 180;
				}
				else
				{
					mirrorAngles = 0;
				}
				normalizedAngles = angle - mirrorAngles * 2;
				rotspec.rotFollowEntity = normalizedAngles;
			}
		}
		if ((Input.touchCount == 0 && Input.GetMouseButton(0) == false) && tapped)
		{
			ResetInput();
		}
		// Switching between one and several touches changes which points act as pivot and pointer,
		// so the gesture is reset and restarts on the next frame with the new pair.
		if (Input.touchCount == 1 && doubleTouch)
		{
			doubleTouch = false;
			ResetInput();
		}
		if (Input.touchCount > 1 && !doubleTouch)
		{
			doubleTouch = true;
			ResetInput();
		}
		if (tapped)                                // if active project
		{
            // The scroll axes read oldMousePosDifference before it is refreshed below, so they use
            // the previous frame's follower offset.
            YSCROLL = oldMousePosDifference.y / yScrollMax;
			
			YSCROLL = Mathf.Clamp(YSCROLL, -1, 1);
			
			XSCROLL = oldMousePosDifference.x / xScrollMax;
				
			XSCROLL = Mathf.Clamp(XSCROLL, -1, 1);
			
			mousePos = mainTouch;
			difference = mousePos - oldMousePos;
			oldMousePosDifference = (mousePos - oldMousePosEntity);
			magnitude = oldMousePosDifference.magnitude;
			direction = oldMousePosDifference.normalized;
			
			// The follower closes the fraction globalDeltaTime * followUpSpeed of the gap; e.g.
			// speed 10 at 60 fps moves it about 16% closer per frame.
			oldMousePosEntity += oldMousePosDifference * globalDeltaTime * followUpSpeed;
			lookAt = Vector3.Normalize(oldMousePosEntity - centre);
			angle = Vector3.Angle(lookAt, Vector3.up);

		
			normalizedMagnitude = magnitude / maxMagnitude;
			normalizedMagnitude = Mathf.Clamp(normalizedMagnitude, 0, 1);
							
			if (oldMousePosEntity.x < centre.x)
			{
				mirrorAngles = angle - 180;
			}
			else
			{
				mirrorAngles = 0;
			}
			normalizedAngles = angle - mirrorAngles * 2;
			
			rotspec.oldAng = rotspec.newAng;
			rotspec.newAng = normalizedAngles;		
			
			// Crossing the seam clockwise (e.g. 350 to 10 with tolerance 40) adds a turn and
			// crossing back removes one, so fullRot becomes 370 instead of jumping back to 10.
			if (rotspec.oldAng > 360 - rotspec.detectionTolerance && rotspec.newAng < rotspec.detectionTolerance)
			{
				rotspec.rotlooped += 1;
			}
					
			if (rotspec.newAng > 360 - rotspec.detectionTolerance && rotspec.oldAng < rotspec.detectionTolerance)
			{
				rotspec.rotlooped -= 1;
			}
			
			rotspec.oldAngT = rotspec.oldAng + 360 * rotspec.rotlooped;
			rotspec.newAngT = rotspec.newAng + 360 * rotspec.rotlooped;
			
			
			rotspec.fullRot = rotspec.newAng + 360 * rotspec.rotlooped;
			// The follower advances by the previous frame's difference before it is recomputed;
			// RotSwipe is the remaining lag over maxNormalized, e.g. fullRot 370 against a
			// follower at 340 with maxNormalized 60 gives 0.5.
			rotspec.rotFollowEntity += rotspec.rotFollowDifference * globalDeltaTime * rotspec.rotFollowSpeed;
			
			rotspec.rotFollowDifference = rotspec.fullRot - rotspec.rotFollowEntity;
			
            rotspec.RotSwipe = (rotspec.rotFollowDifference) / rotspec.maxNormalized;
			rotspec.RotSwipe = Mathf.Clamp(rotspec.RotSwipe, -1, 1);
        }

	}

    void OnGUI()
    {
		if (tapped)
		{
			// GUI coordinates run top-down, so y is flipped with Screen.height - y; each box's
			// top-left corner sits on its point.
			if (showHelperBox && inputOn && !doubleTouch)
				GUI.Box(new Rect(oldMousePosEntity.x, Screen.height - oldMousePosEntity.y, markerSize.x*Screen.width, markerSize.y*Screen.height), image);
			
			// With two touches the follower, the pivot (double size) and the pointer (half size)
			// are all marked.
			if (showHelperBox && inputOn && doubleTouch)
			{
				GUI.Box(new Rect(oldMousePosEntity.x, Screen.height - oldMousePosEntity.y, markerSize.x*Screen.width, markerSize.y*Screen.height), image);
				GUI.Box(new Rect(centre.x, Screen.height - centre.y, markerSize.x*Screen.width * 2, markerSize.y*Screen.height * 2), image);
				GUI.Box(new Rect(mainTouch.x, Screen.height - mainTouch.y, markerSize.x*Screen.width / 2, markerSize.y*Screen.height / 2), image);
			}
		}
		// In stick mode the stick is drawn only when cart.jumpStage is 5 and the exit-button mode
		// is off; otherwise it is drawn whenever showTouchStickInMenu is set.
		if (cart.config.touchJoystick && cart.jumpStage == 5 && !cart.gameMenu.menuButtonExitMode)
		{
			UpdateTouchStick();
		}
		else if (cart.showTouchStickInMenu)
		{
			UpdateTouchStick();
		}
	}
	
	/// <summary>
	/// Draws the pad square in the bottom-right corner, then the knob: centred when no finger is on
	/// the stick, under the finger while it stays inside the pad, otherwise pinned to the rim along
	/// the current heading.
	/// </summary>
	void UpdateTouchStick()
	{
		CalculateTouchStickPos();
		
		GUI.DrawTexture(new Rect(Screen.width - touchStickPosSizeReal.y, Screen.height - touchStickPosSizeReal.y, touchStickPosSizeReal.y, touchStickPosSizeReal.y), touchStickUnderlying);
	   if (!stickTouchExists)
	   {
			GUI.DrawTexture(new Rect(
				Screen.width - touchStickStickPosSizeReal.y/2 - touchStickPosSizeReal.y/2,
				Screen.height - touchStickPosSizeReal.y/2 - touchStickStickPosSizeReal.y/2, 
				touchStickStickPosSizeReal.y, 
				touchStickStickPosSizeReal.y), touchStick);
	   
	   }
	   else
	   {
			if (isPointInCircle(
				Screen.width - touchStickPosSizeReal.y / 2, 
				touchStickPosSizeReal.y / 2, 
				touchStickPosSizeReal.y / 2, 
				mainTouch.x, 
				mainTouch.y))
			{
				GUI.DrawTexture(new Rect(mainTouch.x - touchStickStickPosSizeReal.y/2, Screen.height - mainTouch.y - touchStickStickPosSizeReal.y/2, 
				touchStickStickPosSizeReal.y, 
				touchStickStickPosSizeReal.y), touchStick);
			}
			else
			{
				// Converts the clockwise-from-up heading to a counter-clockwise-from-right angle
				// for cos/sin; e.g. heading 90 becomes 0 rad, placing the knob at centre.x plus
				// the pad radius.
				float knobAngle = (90 - rotspec.newAng) * Mathf.Deg2Rad;
				Vector2 knobPos = GetPointOnCircleWithAngle(new Vector2(centre.x, centre.y), knobAngle, touchStickPosSizeReal.y / 2);
				
				GUI.DrawTexture(new Rect(knobPos.x - touchStickStickPosSizeReal.y/2, Screen.height - knobPos.y - 
				touchStickStickPosSizeReal.y/2, 
				touchStickStickPosSizeReal.y, 
				touchStickStickPosSizeReal.y), touchStick);
			}
	   }
	}

    /// <summary>
    /// Ends the current gesture so the next press starts fresh; mainTouch, oldMousePosEntity,
    /// oldMousePosDifference and the rotation follower are left as they are, and the pivot returns
    /// to its idle spot for the current mode.
    /// </summary>
    void ResetInput()
	{
		tapped = false;
		oldMousePos = Vector3.zero;
		mousePos = Vector3.zero;
		lookAt = Vector3.zero;
		magnitude = 0;
		normalizedMagnitude = 0;
		normalizedAngles = 0;
		direction = Vector3.zero;
		angle = 0;
		
		rotspec.newAng = 0;
		rotspec.oldAng = 0;
		rotspec.rotlooped = 0;
		
		rotspec.RotSwipe = 0;
		mirrorAngles = 0;
		
		if (!cart.config.touchJoystick)
		{
			centre = new Vector3(Screen.width/2f, Screen.height/2f, 0);
		}
		else
		{
			centre = TouchStickCenter();
		}
	}
	/// <summary>
	/// Same as ResetInput but also zeroes mainTouch.
	/// </summary>
	void HardResetInput()
	{
		tapped = false;
		oldMousePos = Vector3.zero;
		mousePos = Vector3.zero;
		lookAt = Vector3.zero;
		magnitude = 0;
		normalizedMagnitude = 0;
		normalizedAngles = 0;
		direction = Vector3.zero;
		angle = 0;
		
		rotspec.newAng = 0;
		rotspec.oldAng = 0;
		rotspec.rotlooped = 0;
		
		rotspec.RotSwipe = 0;
		mirrorAngles = 0;
		
		if (!cart.config.touchJoystick)
		{
			centre = new Vector3(Screen.width/2f, Screen.height/2f, 0);
		}
		else
		{
			centre = TouchStickCenter();
		}
		
		mainTouch = Vector3.zero;
	}
	
	void CalculateTouchStickPos()
	{
		// Integer average of the screen sides, e.g. (1920 + 1080) / 2 = 1500, so a pad size of 0.2
		// gives 300 px and the 0.52 knob ratio gives 156 px.
		int screenSize = (Screen.width + Screen.height)/2;
		
		touchStickPosSizeReal.y = screenSize * touchStickPosSize.y;
		touchStickPosSizeReal.x = screenSize * touchStickPosSize.x;
		
		touchStickStickPosSizeReal.y = screenSize * touchStickStickPosSize.y;
		touchStickStickPosSizeReal.x = screenSize * touchStickStickPosSize.x;
	}
	
	void OnMouseDown()
	{
		
		
	}
	
	/// <summary>
	/// Bounding-square test that rejects far points before the distance check.
	/// </summary>
	bool isInRectangle(double centerX, double centerY, double radius, double x, double y)
	{
	   return x >= centerX - radius && x <= centerX + radius 
				 && y >= centerY - radius && y <= centerY + radius;
	}
	
	/// <summary>
	/// Compares squared distances to avoid a square root, and rim points count as inside; e.g.
	/// centre (1770, 150), radius 150, point (1700, 100): 4900 + 2500 = 7400 &lt;= 22500, so true.
	/// </summary>
	public bool isPointInCircle(double centerX, double centerY, double radius, double x, double y) 
	{
	   if(isInRectangle(centerX, centerY, radius, x, y))
	   {
		   double dx = centerX - x;
		   double dy = centerY - y;
		   dx *= dx;
		   dy *= dy;
		   double distanceSquared = dx + dy;
		   double radiusSquared = radius * radius;
		   return distanceSquared <= radiusSquared;
	   }
	   return false;
	}
	
	//xcos(x), ysin(x)
	
	public Vector2 GetPointOnCircleWithAngle(Vector2 centerPoint, float angle, float distance)
	{
		// angle is in radians, counter-clockwise from +x, and both coordinates are rounded to
		// whole pixels.
		Vector2 pos;
		pos.x = (int)Mathf.Round(centerPoint.x + distance * Mathf.Cos(angle));
		pos.y = (int)Mathf.Round(centerPoint.y + distance * Mathf.Sin(angle));
	    return pos;
	}
}

[System.Serializable]
public class RotSpec
{
	/// <summary>
	/// Net number of clockwise turns across the seam since the gesture began.
	/// </summary>
	public float rotlooped;
	public float newAng;
	public float oldAng;
	public float newAngT;
	public float oldAngT;
	public float fullRot;
	public float rotFollowEntity;
	public float rotFollowSpeed;
	public float rotFollowDifference;
	/// <summary>
	/// Degrees of heading lag that map to RotSwipe ±1.
	/// </summary>
	public float maxNormalized;
	public float RotSwipe;
	/// <summary>
	/// Width in degrees of the band on each side of the 360/0 seam; a wrap is counted only when one
	/// frame jumps from one band to the other.
	/// </summary>
	public float detectionTolerance = 40;
}
