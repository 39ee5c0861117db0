/*
 * Each Update moves exitValue a dt*speed share, at most all, of the way to rawValue.
 */
using UnityEngine;

[System.Serializable]
public class RoundUpper {
    public float rawValue;
    public float exitValue;
    public float speed = 5f;

    public void Update(float dt) {
        exitValue += (rawValue - exitValue) * Mathf.Clamp01(dt * speed);
    }
}
