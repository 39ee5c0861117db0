/*
 * Holds named animation curves in an asset that can be created from the editor's Create menu.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "Curve Asset")]
public class AnimationCurveAsset : ScriptableObject {

	public AnimationCurveEntry[] curveEntries;

	[Serializable]
	public class AnimationCurveEntry
	{
		public string name;
		public AnimationCurve curve;
	}
}
