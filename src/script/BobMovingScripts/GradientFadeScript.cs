/*
 * Slides this object between four marker points with a SinSmoothStruct mover, timed by
 * TimeSinceStartup.startupDelta rather than Time.deltaTime. Start seeds the mover from pointA and
 * begins FadeIn at once. Each public fade method restarts the mover with a start pose, an end pose
 * and a last argument of 1, 2 or 0.3. Update applies only the mover's position, so the rotations
 * passed in never reach the transform.
 */
using UnityEngine;

public class GradientFadeScript : MonoBehaviour
{
	public SinSmoothStruct sin;
	
	public GameObject pointA;public GameObject pointB;public GameObject pointC;public GameObject pointD;
	public float timer;
	public Vector3 inTheMiddle;
	
	public TimeSinceStartup glTime;
	void Awake()
	{
		glTime = GameObject.Find("TimeSinceStartup").GetComponent<TimeSinceStartup>();
	}
	// Use this for initialization
	void Start ()
	{
		sin.positionRotationOn = true;
		
		sin.PopulateArrSimpleSin();
		sin.previousPosition = pointA.transform.position;
		sin.previousRotation = pointA.transform.rotation;
		
		FadeIn();
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		timer += glTime.startupDelta;
		
		sin.Update(glTime.startupDelta,false);
		transform.position = sin.currentPosition;
	}
	
	void OnGUI()
	{
	}
	
	
	public void MoveAction()
	{
		sin.InterpolationEvent(
			pointA.transform.position,pointA.transform.rotation,
			pointB.transform.position,pointB.transform.rotation,2);
	}
	
	public void FadeOut()
	{
		sin.InterpolationEvent(
			pointA.transform.position,pointA.transform.rotation,
			pointC.transform.position,pointC.transform.rotation,1f);
	}
	
	public void FadeIn()
	{
		sin.InterpolationEvent(
			pointC.transform.position,pointC.transform.rotation,
			pointB.transform.position,pointB.transform.rotation,1f);
	}
	
	public void FadeInQuick()
	{
		sin.InterpolationEvent(
			pointC.transform.position,pointC.transform.rotation,
			pointB.transform.position,pointB.transform.rotation,0.3f);
	}
	
	public void FadeOut2()
	{
		sin.InterpolationEvent(
			pointA.transform.position,pointA.transform.rotation,
			pointC.transform.position,pointC.transform.rotation,0.3f);
	}
	
	/// <summary>
	/// The half fades travel between pointB and pointD. Their rotation arguments come from other
	/// points, but Update never applies rotation.
	/// </summary>
	public void FadeOutHalf()
	{
		sin.InterpolationEvent(pointB.transform.position,pointA.transform.rotation,
				pointD.transform.position,pointD.transform.rotation,0.3f);
	}
	
	public void FadeInHalf()
	{
		sin.InterpolationEvent(pointD.transform.position,pointC.transform.rotation,
				pointB.transform.position,pointB.transform.rotation,0.3f);
	}
}
