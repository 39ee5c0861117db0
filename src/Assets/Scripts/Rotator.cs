/*
 * Spins its object every frame about direction, scaled by speed, in degrees per second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public Vector3 direction;
    public float speed;

    private void Update()
    {
        transform.Rotate(direction * speed * Time.deltaTime);
    }
}
