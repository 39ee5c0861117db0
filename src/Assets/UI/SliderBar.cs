/*
 * Serializable slider data: returned value, its range, a Vector4 position and two GUIStyles.
 */
using System;
using UnityEngine;

[Serializable]
public class SliderBar
{
	public float returnValue;
	public float minVal;
	public float maxVal;
	public Vector4 underSliderPos;
	public GUIStyle under;
	public GUIStyle upper;
}
