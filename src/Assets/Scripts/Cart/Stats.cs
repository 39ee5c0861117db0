/*
 * Sets the jump-in and jump-out bonuses of the CartBehav on CartContainer, either to the x and y
 * of its precentSpaceMashing or to zero, and exposes metersRight from this object's CounterBehav.
 */
using UnityEngine;

public class Stats : MonoBehaviour {

	CartBehav cart;
	CounterBehav counter;

	public float metersRight {
		get { return counter.metersRight; }
	}

	void Awake() {
		cart = GameObject.Find("CartContainer").GetComponent<CartBehav>();
		counter = GetComponent<CounterBehav>();
	}

	public void PassInBonus() {
		cart.SetJumpInBonus(cart.precentSpaceMashing.x);
	}

	public void PassOutBonus() {
		cart.SetJumpOutBonus(cart.precentSpaceMashing.y);
	}

	public void ActivateJumpInMeter() {
		cart.SetJumpInBonus(0);
	}

	public void ActivateJumpOutMeter() {
		cart.SetJumpOutBonus(0);
	}

	public void ActivateStats() {
		PassInBonus();
		PassOutBonus();
	}

	public void RevertAll() {
		cart.SetJumpInBonus(0);
		cart.SetJumpOutBonus(0);
	}

	public void ResetClouds() {
	}
}
