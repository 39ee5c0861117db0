/*
 * Serializable bar data: value, maximum, a Vector4 position and two GUIStyles.
 */
using System;
using UnityEngine;

[Serializable]
public class EnergyBar
{
	public float theValue;
	public float maxVal;
	public Vector4 pos;
	public GUIStyle under;
	public GUIStyle upper;
}
