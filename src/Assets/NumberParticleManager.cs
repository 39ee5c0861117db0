/*
 * Shows a rising "+amount" label. SpawnStuntNumber resets the text, position and timer, and Update
 * lifts the label each frame until lifeTime runs out, then blanks it. Start must run first,
 * because it records the start position.
 */
using UnityEngine;

public class NumberParticleManager : MonoBehaviour {

	public TextMesh number;
	public float riseSpeed = 1f;
	public float lifeTime = 1f;
	float timer;
	Vector3 startPos;

	void Start() {
		startPos = number.transform.localPosition;
		number.text = "";
	}

	public void SpawnStuntNumber(int amount) {
		number.text = "+" + amount;
		number.transform.localPosition = startPos;
		timer = lifeTime;
	}

	void Update() {
		// The label stays still while no number is showing.
		if (timer <= 0)
			return;
		timer -= Time.deltaTime;
		number.transform.localPosition += Vector3.up * riseSpeed * Time.deltaTime;
		if (timer <= 0)
			number.text = "";
	}
}
