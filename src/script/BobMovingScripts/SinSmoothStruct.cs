/*
 * Eases currentPosition and currentRotation from a start pose toward a target pose over a set
 * time, along a half-cosine curve. PopulateArrSimpleSin must fill the lookup table before Update
 * runs, and InterpolationEvent starts each move.
 */
using UnityEngine;

[System.Serializable] public struct SinSmoothStruct
{
	public bool positionRotationOn;
	public Vector3 currentPosition;public Vector3 previousPosition;
	public Quaternion currentRotation;public Quaternion previousRotation;
	
	Vector3 targetPosition;Quaternion targetRotation;
	float timer;float time;
	float[] simpleSin;
	
	public void PopulateArrSimpleSin()
	{
		simpleSin = new float[101];
		for(int i = 0;i<simpleSin.Length;i++)
		{
			simpleSin[i] = (1 - Mathf.Cos(Mathf.PI * i / (simpleSin.Length - 1))) / 2;
		}
	}
	
	public void InterpolationEvent(Vector3 fromPos, Quaternion fromRot, Vector3 toPos, Quaternion toRot, float seconds)
	{
		previousPosition = fromPos;previousRotation = fromRot;
		targetPosition = toPos;targetRotation = toRot;
		timer = 0;
		time = seconds;
	}
	
	public void Update(float dt, bool paused)
	{
		if(paused || !positionRotationOn || time <= 0) return;
		
		timer = Mathf.Min(timer + dt, time);
		// Clamping timer to time keeps the index at most 100; half way through, index 50 gives (1
		// - cos(pi/2))/2 = 0.5.
		float s = simpleSin[(int)(timer / time * (simpleSin.Length - 1))];
		currentPosition = Vector3.Lerp(previousPosition, targetPosition, s);
		currentRotation = Quaternion.Slerp(previousRotation, targetRotation, s);
	}
}
