/*
 * Shows, hides and plays the hub's elements, fire objects and shine particles by index, and eases
 * the _Blend float of every material toward 1 when menu colours are requested, else 0.
 */
using UnityEngine;

public class HubScript : MonoBehaviour {

	public GameObject[] elements;
	public GameObject[] fire;
	public ParticleSystem[] shines;
	public Material[] materials;
	public float colorizeSpeed = 1f;
	public bool menuColorize;
	bool menuColors;
	float blend;

	public void Shine(int number) {
		shines[number].Play();
	}

	public void Hide(int number) {
		elements[number].SetActive(false);
	}

	public void Unhide(int number) {
		elements[number].SetActive(true);
	}

	public void UnhideFire(int number) {
		fire[number].SetActive(true);
	}

	public void HideAllFire() {
		// Null slots in fire are skipped.
		for (int i = 0; i < fire.Length; i++)
			if (fire[i] != null)
				fire[i].SetActive(false);
	}

	public void WorldColors() {
		menuColors = false;
	}

	public void MenuColors() {
		menuColors = true;
	}

	public void SetColorsOnMaterials() {
		// Sets the blend straight to its target, skipping the easing that Update does.
		blend = menuColors || menuColorize ? 1f : 0f;
		ApplyBlend();
	}

	void Update() {
		// Closes a share of the gap each frame: speed 1 at 1/60 s moves about 1/60 of the way, and
		// the clamp stops a long frame from overshooting.
		blend = Mathf.Lerp(blend, menuColors || menuColorize ? 1f : 0f, Mathf.Clamp01(colorizeSpeed * Time.deltaTime));
		ApplyBlend();
	}

	void ApplyBlend() {
		for (int i = 0; i < materials.Length; i++)
			materials[i].SetFloat("_Blend", blend);
	}
}
