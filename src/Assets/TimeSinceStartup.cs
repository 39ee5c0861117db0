/*
 * Measures real seconds between consecutive Update calls in delta, and between consecutive OnGUI
 * calls in startupDelta, both counted from Awake.
 */
using UnityEngine;

public class TimeSinceStartup : MonoBehaviour {
	
	public float delta;
	public float startupDelta;
	float lastTime;
	float lastGUITime;
	
	void Awake () {
		lastTime = lastGUITime = Time.realtimeSinceStartup;
	}
	
	void Update () {
		delta = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;
	}
	
	void OnGUI () {
		startupDelta = Time.realtimeSinceStartup - lastGUITime;
		lastGUITime = Time.realtimeSinceStartup;
	}
}
