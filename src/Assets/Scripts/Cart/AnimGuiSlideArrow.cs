/*
 * Moves the object from its start along slide, jumping back every cycle of Time.time*speed, and
 * shows its GUITexture only while isOn.
 */
using UnityEngine;

public class AnimGuiSlideArrow : MonoBehaviour {

	public bool isOn;
	public Vector3 slide = new Vector3(0.2f, 0, 0);
	public float speed = 1f;
	Vector3 startPos;

	void Start() {
		startPos = transform.localPosition;
	}

	void Update() {
		GetComponent<GUITexture>().enabled = isOn;
		transform.localPosition = startPos + slide * (Time.time * speed % 1f);
	}
}
