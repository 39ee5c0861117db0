/*
 * Follows CartContainer at its Start offset, pushed along offsetPerMagnitude by magnitude clamped
 * to 0..maxMagnitude (50 gives 40, so +8 x).
 */
using UnityEngine;

public class MagnitudeCam : MonoBehaviour {

	public float magnitude;
	public float maxMagnitude = 40f;
	public Vector3 offsetPerMagnitude = new Vector3(0.2f, 0, 0);
	Transform cart;
	Vector3 offset;

	void Start() {
		cart = GameObject.Find("CartContainer").transform;
		offset = transform.position - cart.position;
	}

	void Update() {
		transform.position = cart.position + offset + offsetPerMagnitude * Mathf.Clamp(magnitude, 0, maxMagnitude);
	}
}
