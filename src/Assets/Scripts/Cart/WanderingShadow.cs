/*
 * Keeps a projector shadow at its start height under target's x and z, easing toward that point
 * each frame; reset and takeStartPos are one-shot flags, and it projects only while ison and not
 * hide.
 */
using UnityEngine;

public class WanderingShadow : MonoBehaviour {

	public bool hide;
	public bool reset;
	public bool takeStartPos;
	public bool ison;
	public Transform target;
	public float followSpeed = 5f;
	Vector3 startPos;
	Projector projector;

	void Start() {
		startPos = transform.position;
		projector = GetComponent<Projector>();
	}

	void Update() {
		if (reset) {
			reset = false;
			hide = false;
			transform.position = startPos;
		}
		Vector3 under = new Vector3(target.position.x, startPos.y, target.position.z);
		if (takeStartPos) {
			takeStartPos = false;
			transform.position = under;
		}
		transform.position = Vector3.Lerp(transform.position, under, Mathf.Clamp01(followSpeed * Time.deltaTime));
		projector.enabled = ison && !hide;
	}
}
