/*
 * Each frame aims this object at the camera's x and y taken at its own z, ignoring the depth gap.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
    public Camera cameraToLookAt;
    void Update()
    {
        Vector3 offset;
        offset = cameraToLookAt.transform.position - this.transform.position;
        offset.x = 0;
        offset.y = 0;
        this.transform.LookAt(cameraToLookAt.transform.position - offset);
    }
}
