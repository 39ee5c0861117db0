/*
 * Places the camera each frame at its start position shifted by atmosphere and menu offsets, plus
 * a sine sway scaled by playerMagnitude that Turn switches on or off.
 */
using UnityEngine;

public class CameraMicroMoves : MonoBehaviour {

	public float playerMagnitude;
	public float playerAtmosphere;
	public float lerpMenuCamVal;
	public float sway = 0.05f;
	public float swaySpeed = 3f;
	public Vector3 atmosphereOffset = new Vector3(0, 0, -1);
	public Vector3 menuOffset = new Vector3(0, 1, 0);
	bool on = true;
	Vector3 startPos;

	void Start() {
		startPos = transform.localPosition;
	}

	void Update() {
		// lerpMenuCamVal is divided by 1000, so 500 adds half of menuOffset.
		Vector3 pos = startPos + atmosphereOffset * playerAtmosphere + menuOffset * (lerpMenuCamVal / 1000f);
		if (on)
			pos += new Vector3(0, Mathf.Sin(Time.time * swaySpeed), Mathf.Cos(Time.time * swaySpeed * 0.7f)) * sway * playerMagnitude;
		transform.localPosition = pos;
	}

	public void Turn(bool isOn) {
		on = isOn;
	}
}
