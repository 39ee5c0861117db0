/*
 * Serializable tuning values for one named stunt: cooldown, animation and constant speeds, default
 * multiplier vectors, the m-prefixed values and a level starting at 1.
 */
using UnityEngine;

[System.Serializable]
public class StuntSpeeds {
	public string name;
	public float cooldown;
	public float animSpeed;
	public float constantSpeed;
	public Vector3 multiplier = new Vector3(1f,0.5f,0.2f);
	public Vector3 constMultiplier = new Vector3(1.3f,1f,0.7f);
	public float mCooldown;
	public float mAnimSpeed;
	public float mContSpeed;
	public string h = "------writable--------";
	public int mLevel = 1;
}
