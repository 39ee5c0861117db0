/*
 * Drives an odometer made of scrolling digit rollers for length, height and finesse, and moves the
 * length and height rollers between anchor objects. Each frame Update reads the hero's offset from
 * a distance marker, plus coins and stunt points, and splits the chosen values into per-roller
 * counts. It eases each count with OrdinaryInterpolate and scrolls one material per roller by the
 * eased value. The same pass ticks the serialized MoneySigns panel and two SinSmoothStruct movers,
 * whose current pose is copied onto the counters. Awake resolves scene objects by name, and Start
 * prepares the movers and snaps them onto their anchors.
 */
using UnityEngine;

/// <summary>
/// One counter's scene parts: allThing is the assembly posed by a mover, and rollers carries the
/// renderer whose materials are scrolled per digit.
/// </summary>
[System.Serializable] public class counterObject
{
	public GameObject allThing;public GameObject arrowObject;public GameObject rollers;
	public int tts;
}

/// <summary>
/// Snapshot of an anchor's world position and rotation, filled by AtTheBeggining.
/// </summary>
[System.Serializable] public class RotQuat
{
	public Vector3 position;public Quaternion rotation;
}

public class CounterBehav : MonoBehaviour
{
	public GameObject forDebug;
	public counterObject lengthCounter = new counterObject();
	public counterObject heightCounter = new counterObject();
	public counterObject finesseCounter = new counterObject();
	public MoneySigns moneySigns;
	
	/// <summary>
	/// Per-roller integer counts. Index 0 is tenths for length and height and units for finesse.
	/// Each entry holds the whole value scaled to that place, not a single digit.
	/// </summary>
	public int[] lenghtArr = new int[7];public int[] heightArr = new int[7];public int[] finesseArr = new int[5];
	public int[] lenghtArrDesired = new int[7];public int[] heightArrDesired = new int[7];public int[] finesseArrDesired = new int[5];
	/// <summary>
	/// Eased copies of the counts, carried between frames by OrdinaryInterpolate; the roller
	/// textures show these values.
	/// </summary>
	public float[] softLenghtArr = new float[7];public float[] softHeightArr = new float[7]; public float[] softFinesseArr = new float[5];
	/// <summary>
	/// Absolute gap between target and eased count for each roller, compared against blurTresholds.
	/// </summary>
	public float[] lenghtArrMagnitude = new float[7];public float[] heightArrMagnitude = new float[7]; public float[] finesseArrMagnitude = new float[7];
	
	public SinSmoothStruct sinSmooth1;public SinSmoothStruct sinSmooth2;
	
	/// <summary>
	/// state selects the source in Update: 0 shows this frame's values and 1 shows the largest
	/// reach so far. Any other value leaves the counts as last written while easing continues.
	/// </summary>
	public int state;public float mod = 7f;
	/// <summary>
	/// Fraction of the remaining gap that OrdinaryInterpolate closes per second.
	/// </summary>
	public float interpolateSpeedOne = 2f;
	
	/// <summary>
	/// blurTresholds must ascend. They map a roller's gap to a horizontal texture offset in
	/// blurOffsetsX (length) or blurOffsetsY (height and finesse).
	/// </summary>
	public float[] blurTresholds = new float[4];public float[] blurOffsetsX = new float[7];public float[] blurOffsetsY = new float[7];
	
	public bool triggerReady = true;
	
	public GameObject hero;
	public GameObject distanceMarker;
	/// <summary>
	/// Largest forward and upward offsets of the hero from distanceMarker seen so far; they only
	/// grow until zeroCounter or MetersUpReset clears them.
	/// </summary>
	public float metersRight;
	public float metersUp;
	
	/// <summary>
	/// Values shown in state 0, recomputed every Update and floored at zero.
	/// </summary>
	public float metersRightNonTotal;
	public float metersUpNonTotal;
	
	public GameObject[] lenghtArrPositions;
	public GameObject[] heightArrPositions;
	public RotQuat[] rotQuat1Arr;public RotQuat[] rotQuat2Arr;
	
	public StuntManager stun;
	public float finesse;
	public float finesseNonTotal;
	
	public float test;
	
	DistanceRewards distanceRewards;
	
	CartBehav cbeh;
	
	bool start;
	
	void Awake()
	{
		// GameObject.Find returns null when no object has that name, so a missing object makes the
		// GetComponent call here throw.
		stun = GameObject.Find("StuntManager").GetComponent<StuntManager>();
		cbeh = GameObject.Find("CartContainer").GetComponent<CartBehav>();
		distanceRewards = GameObject.Find("DistanceRewards").GetComponent<DistanceRewards>();
	}
	
	public void SetTrigger()
	{
		triggerReady = true;
	}
	
	public void MetersUpReset()
	{
		metersUp = 0;
	}
	
	// Use this for initialization
	void Start ()
	{
		// MoneySigns.Update calls SIN every frame, so SIN is assigned before the first Update.
		moneySigns.SIN = GameObject.Find("ScriptCartElementDatabase").GetComponent<TrigonometricManager>();
		
		moneySigns.Tick();
		
		// The arrays are sized from the anchor lists; their entries stay null until AtTheBeggining
		// fills them.
		rotQuat1Arr = new RotQuat[lenghtArrPositions.Length];
		rotQuat2Arr = new RotQuat[heightArrPositions.Length];
		
		sinSmooth1.PopulateArrSimpleSin();
		sinSmooth2.PopulateArrSimpleSin();
		
		sinSmooth1.positionRotationOn = true;
		sinSmooth2.positionRotationOn = true;
		
		// Snaps both counters onto their anchors so the first Update starts from a known pose.
		ResetCounter();
	}
	
	public void ResetCounter()
	{
		// The length counter takes both pose parts from anchor 1; the height counter takes its
		// position from anchor 1 and its rotation from anchor 0.
		lengthCounter.allThing.transform.position = lenghtArrPositions[1].transform.position;
		lengthCounter.allThing.transform.rotation = lenghtArrPositions[1].transform.rotation;
		
		heightCounter.allThing.transform.position = heightArrPositions[1].transform.position;
		heightCounter.allThing.transform.rotation = heightArrPositions[0].transform.rotation;
		
		// Update copies the movers' current pose onto the counters every frame, so the movers are
		// set as well; setting only the transforms would be overwritten on the next frame.
		sinSmooth1.currentPosition = lenghtArrPositions[1].transform.position;
		sinSmooth1.currentRotation = lenghtArrPositions[1].transform.rotation;
		
		sinSmooth2.currentPosition = heightArrPositions[1].transform.position;
		sinSmooth2.currentRotation = heightArrPositions[0].transform.rotation;
		
	}
	
	/// <summary>
	/// Clears both the running maxima and the per-frame values; Update rebuilds them from the next
	/// frame.
	/// </summary>
	public void zeroCounter()
	{
		metersRight = 0;
		metersUp = 0;
		finesse = 0;
		
		metersRightNonTotal = 0;
		metersUpNonTotal = 0;
		finesseNonTotal = 0;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		finesse = stun.points;
		finesseNonTotal = stun.points;
		
		// MoneySigns is a plain serializable class, not a component, so its per-frame step is
		// driven from here.
		moneySigns.Update();
		
		// The movers advance before their pose is applied, so the counters follow any
		// InterpolationEvent started by MoveCounters.
		sinSmooth1.Update(Time.deltaTime,false);
		sinSmooth2.Update(Time.deltaTime,false);
		
		lengthCounter.allThing.transform.position = sinSmooth1.currentPosition;
		lengthCounter.allThing.transform.rotation = sinSmooth1.currentRotation;
		
		heightCounter.allThing.transform.position = sinSmooth2.currentPosition;
		heightCounter.allThing.transform.rotation = sinSmooth2.currentRotation;
		
		// Forward reach is the z gap from the hero to the marker, kept as a maximum, so moving
		// back never lowers it.
		if(distanceMarker.transform.position.z-hero.transform.position.z > metersRight)
		{
			metersRight = distanceMarker.transform.position.z-hero.transform.position.z;
		}
		
		if(hero.transform.position.y-distanceMarker.transform.position.y > metersUp)
		{
			metersUp = hero.transform.position.y-distanceMarker.transform.position.y;
		}
		
		// The state-0 length value is coins plus stunt points over ten, and the state-0 height
		// value is the current z gap. For example, 40 coins and 60 points give 10.
		metersRightNonTotal = (cbeh.coins + finesseNonTotal) / 10;
		metersUpNonTotal = (distanceMarker.transform.position.z-hero.transform.position.z);
		
		// Negative values are clamped so the truncating int casts below never yield negative
		// counts.
		if(metersRightNonTotal < 0)
		{
			metersRightNonTotal = 0;
		}
		if(metersUpNonTotal < 0)
		{
			metersUpNonTotal = 0;
		}
		
		
		if(state == 0)
		{
			// Each roller gets the value scaled to its place and truncated: 123.4 gives length
			// counts 1234, 123, 12, 1, 0, 0, 0. A roller shows the last digit of its count, so
			// higher rollers move only as lower ones pass 9.
			lenghtArr[0] = (int)(metersRightNonTotal*10);
			lenghtArr[1] = (int)(metersRightNonTotal);
			lenghtArr[2] = (int)(metersRightNonTotal*0.1f);
			lenghtArr[3] = (int)(metersRightNonTotal*0.01f);
			lenghtArr[4] = (int)(metersRightNonTotal*0.001f);
			lenghtArr[5] = (int)(metersRightNonTotal*0.0001f);
			lenghtArr[6] = (int)(metersRightNonTotal*0.00001f);
			
			heightArr[0] = (int)(metersUpNonTotal*10);
			heightArr[1] = (int)(metersUpNonTotal);
			heightArr[2] = (int)(metersUpNonTotal*0.1f);
			heightArr[3] = (int)(metersUpNonTotal*0.01f);
			heightArr[4] = (int)(metersUpNonTotal*0.001f);
			heightArr[5] = (int)(metersUpNonTotal*0.0001f);
			heightArr[6] = (int)(metersUpNonTotal*0.00001f);
			
			finesseArr[0] = (int)(finesseNonTotal);
			finesseArr[1] = (int)(finesseNonTotal*0.1f);
			finesseArr[2] = (int)(finesseNonTotal*0.01f);
			finesseArr[3] = (int)(finesseNonTotal*0.001f);
			finesseArr[4] = (int)(finesseNonTotal*0.0001f);
		}
		
		if(state == 1)
		{
		
			lenghtArr[0] = (int)(metersRight*10);
			lenghtArr[1] = (int)(metersRight);
			lenghtArr[2] = (int)(metersRight*0.1f);
			lenghtArr[3] = (int)(metersRight*0.01f);
			lenghtArr[4] = (int)(metersRight*0.001f);
			lenghtArr[5] = (int)(metersRight*0.0001f);
			lenghtArr[6] = (int)(metersRight*0.00001f);
			
			heightArr[0] = (int)(metersUp*10);
			heightArr[1] = (int)(metersUp);
			heightArr[2] = (int)(metersUp*0.1f);
			heightArr[3] = (int)(metersUp*0.01f);
			heightArr[4] = (int)(metersUp*0.001f);
			heightArr[5] = (int)(metersUp*0.0001f);
			heightArr[6] = (int)(metersUp*0.00001f);
			
			finesseArr[0] = (int)(finesse);
			finesseArr[1] = (int)(finesse*0.1f);
			finesseArr[2] = (int)(finesse*0.01f);
			finesseArr[3] = (int)(finesse*0.001f);
			finesseArr[4] = (int)(finesse*0.0001f);
			
		}
		
		// Length rollers pass true and write blurOffsetsX; height and finesse pass false and share
		// blurOffsetsY.
		softLenghtArr[0] = OrdinaryInterpolate(lenghtArr[0],softLenghtArr[0],interpolateSpeedOne,0,true);
		softLenghtArr[1] = OrdinaryInterpolate(lenghtArr[1],softLenghtArr[1],interpolateSpeedOne,1,true);
		softLenghtArr[2] = OrdinaryInterpolate(lenghtArr[2],softLenghtArr[2],interpolateSpeedOne,2,true);
		softLenghtArr[3] = OrdinaryInterpolate(lenghtArr[3],softLenghtArr[3],interpolateSpeedOne,3,true);
		softLenghtArr[4] = OrdinaryInterpolate(lenghtArr[4],softLenghtArr[4],interpolateSpeedOne,4,true);
		softLenghtArr[5] = OrdinaryInterpolate(lenghtArr[5],softLenghtArr[5],interpolateSpeedOne,5,true);
		softLenghtArr[6] = OrdinaryInterpolate(lenghtArr[6],softLenghtArr[6],interpolateSpeedOne,6,true);
		
		softHeightArr[0] = OrdinaryInterpolate(heightArr[0],softHeightArr[0],interpolateSpeedOne,0,false);
		softHeightArr[1] = OrdinaryInterpolate(heightArr[1],softHeightArr[1],interpolateSpeedOne,1,false);
		softHeightArr[2] = OrdinaryInterpolate(heightArr[2],softHeightArr[2],interpolateSpeedOne,2,false);
		softHeightArr[3] = OrdinaryInterpolate(heightArr[3],softHeightArr[3],interpolateSpeedOne,3,false);
		softHeightArr[4] = OrdinaryInterpolate(heightArr[4],softHeightArr[4],interpolateSpeedOne,4,false);
		softHeightArr[5] = OrdinaryInterpolate(heightArr[5],softHeightArr[5],interpolateSpeedOne,5,false);
		softHeightArr[6] = OrdinaryInterpolate(heightArr[6],softHeightArr[6],interpolateSpeedOne,6,false);
		
		
		// Finesse runs after height with the same indices. For rollers 0 to 4, the blurOffsetsY
		// values left here are therefore the finesse ones, and the height texture calls below read
		// them.
		softFinesseArr[0] = OrdinaryInterpolate(finesseArr[0],softFinesseArr[0],interpolateSpeedOne,0,false);
		softFinesseArr[1] = OrdinaryInterpolate(finesseArr[1],softFinesseArr[1],interpolateSpeedOne,1,false);
		softFinesseArr[2] = OrdinaryInterpolate(finesseArr[2],softFinesseArr[2],interpolateSpeedOne,2,false);
		softFinesseArr[3] = OrdinaryInterpolate(finesseArr[3],softFinesseArr[3],interpolateSpeedOne,3,false);
		softFinesseArr[4] = OrdinaryInterpolate(finesseArr[4],softFinesseArr[4],interpolateSpeedOne,4,false);
		
		// The vertical offset is minus a tenth of the eased count, wrapped: 1234 gives -123.4 % 1
		// = -0.4. Fractional eased counts between frames scroll the strip smoothly. Material slots
		// are not in roller order, so each roller is paired with a fixed slot.
		lengthCounter.rollers.GetComponent<Renderer>().materials[4].SetTextureOffset("_MainTex", new Vector2(blurOffsetsX[0],(-softLenghtArr[0]/10)%1));
		lengthCounter.rollers.GetComponent<Renderer>().materials[3].SetTextureOffset("_MainTex", new Vector2(blurOffsetsX[1],(-softLenghtArr[1]/10)%1));
		lengthCounter.rollers.GetComponent<Renderer>().materials[2].SetTextureOffset("_MainTex", new Vector2(blurOffsetsX[2],(-softLenghtArr[2]/10)%1));
		lengthCounter.rollers.GetComponent<Renderer>().materials[0].SetTextureOffset("_MainTex", new Vector2(blurOffsetsX[3],(-softLenghtArr[3]/10)%1));
		lengthCounter.rollers.GetComponent<Renderer>().materials[1].SetTextureOffset("_MainTex", new Vector2(blurOffsetsX[4],(-softLenghtArr[4]/10)%1));
		lengthCounter.rollers.GetComponent<Renderer>().materials[5].SetTextureOffset("_MainTex", new Vector2(blurOffsetsX[5],(-softLenghtArr[5]/10)%1));
		lengthCounter.rollers.GetComponent<Renderer>().materials[6].SetTextureOffset("_MainTex", new Vector2(blurOffsetsX[6],(-softLenghtArr[6]/10)%1));
		
		heightCounter.rollers.GetComponent<Renderer>().materials[4].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[0],(-softHeightArr[0]/10)%1));
		heightCounter.rollers.GetComponent<Renderer>().materials[3].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[1],(-softHeightArr[1]/10)%1));
		heightCounter.rollers.GetComponent<Renderer>().materials[2].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[2],(-softHeightArr[2]/10)%1));
		heightCounter.rollers.GetComponent<Renderer>().materials[0].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[3],(-softHeightArr[3]/10)%1));
		heightCounter.rollers.GetComponent<Renderer>().materials[1].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[4],(-softHeightArr[4]/10)%1));
		heightCounter.rollers.GetComponent<Renderer>().materials[5].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[5],(-softHeightArr[5]/10)%1));
		heightCounter.rollers.GetComponent<Renderer>().materials[6].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[6],(-softHeightArr[6]/10)%1));
		
		
		// Finesse rollers use their own slot order and read blurOffsetsY, as the height rollers
		// do.
		finesseCounter.rollers.GetComponent<Renderer>().materials[3].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[0],(-softFinesseArr[0]/10)%1));
		finesseCounter.rollers.GetComponent<Renderer>().materials[2].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[1],(-softFinesseArr[1]/10)%1));
		finesseCounter.rollers.GetComponent<Renderer>().materials[0].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[2],(-softFinesseArr[2]/10)%1));
		finesseCounter.rollers.GetComponent<Renderer>().materials[1].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[3],(-softFinesseArr[3]/10)%1));
		finesseCounter.rollers.GetComponent<Renderer>().materials[4].SetTextureOffset("_MainTex", new Vector2(blurOffsetsY[4],(-softFinesseArr[4]/10)%1));
	}
	
	/// <summary>
	/// Moves source toward desired by speed*deltaTime of the gap and returns source plus that step.
	/// With speed 2 and a 0.02 s frame, a gap of 10 shrinks by 0.4. It also records the gap before
	/// the step and picks that roller's blur offset.
	/// </summary>
	public float OrdinaryInterpolate(float desired,float source,float speed,int numberOfArray,bool isLength)
	{
		float diff = desired-source;
		float decrement = diff * (speed*Time.deltaTime);
		float output = diff-decrement;
		
		if(isLength)
		{
			lenghtArrMagnitude[numberOfArray] = Mathf.Abs(diff);
			// The checks cascade and the last true one wins, so the thresholds must ascend. With
			// {1,2,3,4}, a gap of 2.5 gives 0.4 and a gap of 0.5 gives 0.
			if(lenghtArrMagnitude[numberOfArray] >= blurTresholds[3])
			{
				blurOffsetsX[numberOfArray] = 0.8f;
			}
			if(lenghtArrMagnitude[numberOfArray] < blurTresholds[3])
			{
				blurOffsetsX[numberOfArray] = 0.6f;
			}
			if(lenghtArrMagnitude[numberOfArray] < blurTresholds[2])
			{
				blurOffsetsX[numberOfArray] = 0.4f;
			}
			if(lenghtArrMagnitude[numberOfArray] < blurTresholds[1])
			{
				blurOffsetsX[numberOfArray] = 0.2f;
			}
			if(lenghtArrMagnitude[numberOfArray] < blurTresholds[0])
			{
				blurOffsetsX[numberOfArray] = 0;
			}
		}
		else
		{
			
			heightArrMagnitude[numberOfArray] = Mathf.Abs(diff);
			if(heightArrMagnitude[numberOfArray] >= blurTresholds[3])
			{
				blurOffsetsY[numberOfArray] = 0.8f;
			}
			if(heightArrMagnitude[numberOfArray] < blurTresholds[3])
			{
				blurOffsetsY[numberOfArray] = 0.6f;
			}
			if(heightArrMagnitude[numberOfArray] < blurTresholds[2])
			{
				blurOffsetsY[numberOfArray] = 0.4f;
			}
			if(heightArrMagnitude[numberOfArray] < blurTresholds[1])
			{
				blurOffsetsY[numberOfArray] = 0.2f;
			}
			if(heightArrMagnitude[numberOfArray] < blurTresholds[0])
			{
				blurOffsetsY[numberOfArray] = 0;
			}
			
		}
		return desired-output;
	}
	
	/// <summary>
	/// Same easing as OrdinaryInterpolate, without touching the magnitude or blur arrays.
	/// </summary>
	public float OrdinaryInterpolateThis(float desired,float source,float speed)
	{
		float diff = desired-source;
		float decrement = diff * (speed*Time.deltaTime);
		
		float output = diff-decrement;
		
		return desired-output;
	}
	
	/// <summary>
	/// 10 is mapped to 0, so callers can request state 0 with either value.
	/// </summary>
	public void SetCounterState(int number)
	{
		state = number;
		
		if(number == 10)
		{
			state = 0;
		}
	}
	
	/// <summary>
	/// Copies every anchor's pose into the RotQuat arrays. It indexes the height list and
	/// rotQuat2Arr by the length list's count, so the height list must be at least as long, and
	/// Start must already have sized the arrays.
	/// </summary>
	public void AtTheBeggining()
	{
		for(int i = 0;i< lenghtArrPositions.Length;i++)
		{
			if(rotQuat1Arr[i] == null) rotQuat1Arr[i] = new RotQuat();
			if(rotQuat2Arr[i] == null) rotQuat2Arr[i] = new RotQuat();
			
			rotQuat1Arr[i].position = lenghtArrPositions[i].transform.position;
			rotQuat1Arr[i].rotation = lenghtArrPositions[i].transform.rotation;
			
			rotQuat2Arr[i].position = heightArrPositions[i].transform.position;
			rotQuat2Arr[i].rotation = heightArrPositions[i].transform.rotation;
		}
	}
	
	public void MoveCounters(int number)
	{
		
		// The stage is clamped to 1..4, so each anchor list needs at least four entries.
		if(number > 4)
		{
			number = 4;
		}
		if(number < 1)
		{
			number = 1;
		}
		
		
		
		// Stage 1 restarts from anchor 1 toward anchor 0 with 0.5 as the last argument. Other
		// stages start from the movers' current pose toward anchor number-1; for example, 3 goes
		// to anchor 2. There the height mover gets 1.2 instead of 1.
		if(number == 1)
		{
			sinSmooth1.InterpolationEvent(lenghtArrPositions[1].transform.position,lenghtArrPositions[1].transform.rotation,
						lenghtArrPositions[0].transform.position,lenghtArrPositions[0].transform.rotation,0.5f);
			
			sinSmooth2.InterpolationEvent(heightArrPositions[1].transform.position,heightArrPositions[1].transform.rotation,
			heightArrPositions[0].transform.position,heightArrPositions[0].transform.rotation,0.5f);
			
		}
		else
		{
			sinSmooth1.InterpolationEvent(sinSmooth1.currentPosition,sinSmooth1.currentRotation,
						lenghtArrPositions[number-1].transform.position,lenghtArrPositions[number-1].transform.rotation,1f);
			
			sinSmooth2.InterpolationEvent(sinSmooth2.currentPosition,sinSmooth2.currentRotation,
						heightArrPositions[number-1].transform.position,heightArrPositions[number-1].transform.rotation,1.2f);
		}
		
	}
	
	
}
