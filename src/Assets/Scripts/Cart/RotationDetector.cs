/*
 * Sums the cart's turn about its x axis while jumpStage is 5 and calls AddFlip for each full 360
 * degrees, keeping the rest.
 */
using UnityEngine;

public class RotationDetector : MonoBehaviour {

	public float angle;
	CartBehav cart;
	Vector3 oldForward;

	void Start() {
		cart = GameObject.Find("CartContainer").GetComponent<CartBehav>();
		oldForward = cart.transform.rotation * new Vector3(0, 0, 1);
	}

	void Update() {
		Vector3 forward = cart.transform.rotation * new Vector3(0, 0, 1);
		if (cart.jumpStage == 5) {
			float step = Vector3.Angle(oldForward, forward);
			// Vector3.Angle is unsigned; the x component of the cross product of old and new
			// forward gives the turn's direction.
			if (oldForward.y * forward.z - oldForward.z * forward.y < 0)
				step = -step;
			angle += step;
			// For example, 365 becomes 5 with one flip, and -361 becomes -1.
			if (Mathf.Abs(angle) >= 360f) {
				angle -= angle > 0 ? 360f : -360f;
				cart.AddFlip();
			}
		}
		oldForward = forward;
	}

	public void Reset() {
		angle = 0;
	}
}
