/*
 * Copies target's position and rotation onto this object in LateUpdate while on is set.
 */
using UnityEngine;

public class LinkConstrait : MonoBehaviour {

	public bool on = true;
	public Transform target;

	void LateUpdate() {
		if (on) {
			transform.position = target.position;
			transform.rotation = target.rotation;
		}
	}
}
