using UnityEngine;

public class MagnitudeCam : MonoBehaviour {

	public float magnitude;
	public float maxMagnitude = 40f;
	public Vector3 offsetPerMagnitude = new Vector3(0.2f, 0, 0);
	Vector3 startPos;

	void Start() {
		startPos = transform.localPosition;
	}

	void Update() {
		transform.localPosition = startPos + offsetPerMagnitude * Mathf.Clamp(magnitude, 0, maxMagnitude);
	}
}
