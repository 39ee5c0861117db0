/*
 * Tracks whether this trigger touches any collider whose tag contains Ground, and during cart
 * jumpStage 5 reports wheel landings and crash contacts to the CartBehav on CartContainer.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	public bool ON;
	public bool wheel;
	public bool crash;
	/// <summary>
	/// Counts overlaps so ON stays true until the last ground collider leaves.
	/// </summary>
	int touching;
	CartBehav cart;

	void Start() {
		cart = GameObject.Find("CartContainer").GetComponent<CartBehav>();
	}

	void OnTriggerEnter(Collider other) {
		if (!other.tag.Contains("Ground"))
			return;
		touching++;
		ON = true;
		if (cart.jumpStage != 5)
			return;
		if (wheel) {
			cart.AddToGroundColliderTimer();
			cart.AddtoGroundFreeze();
		}
		if (crash)
			cart.Crashed();
	}

	void OnTriggerExit(Collider other) {
		if (!other.tag.Contains("Ground"))
			return;
		touching--;
		ON = touching > 0;
	}
}
