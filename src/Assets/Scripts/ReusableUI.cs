/*
 * Finds the four screen corners in world space each frame by raycasting from uiCam through them
 * onto colliders in layer mask lm. It parks one marker object on each hit point.
 * SetObjectTransformOnUI then interpolates between those markers, so world objects can be placed
 * by screen proportion. ConvertCoordsToProportions turns pixel coordinates into those proportions.
 */
using UnityEngine;

public class ReusableUI : MonoBehaviour
{
    public Camera uiCam;


    public GameObject UpperLeft;
    public GameObject UpperRight;
    public GameObject LowerLeft;
    public GameObject LowerRight;

    public LayerMask lm;

    public int testt;
    void Start()
    {

    }

    void Update()
    {
        UpperLeft.transform.position = (EvaluatePoint(0, Screen.height));
        UpperRight.transform.position = EvaluatePoint(Screen.width, Screen.height);
        LowerLeft.transform.position = EvaluatePoint(0, 0);
        LowerRight.transform.position = EvaluatePoint(Screen.width, 0);
    }
    public void EvaluateScreenPositionOfFramePoints()
    {

    }
    /// <summary>
    /// Casts up to 400 units from the given pixel through uiCam and returns the hit point. The
    /// result is taken from hit whether or not anything was hit.
    /// </summary>
    public Vector3 EvaluatePoint(int x, int y)
    {
        RaycastHit hit;

        Ray ray = uiCam.ScreenPointToRay(new Vector3(x, y,0));
        if (Physics.Raycast(ray, out hit, 400, lm))
        {
            
        }
        return hit.point;
        
    }
    /// <summary>
    /// Divides by the screen size: on a 1920x1080 screen, pixel (960, 270) gives (0.5, 0.25, 0).
    /// </summary>
    public Vector3 ConvertCoordsToProportions(Vector3 pos2d)
    {
        var perX = pos2d.x / Screen.width;
        var perY = pos2d.y / Screen.height;
        return new Vector3(perX, perY, 0);
    }
    /// <summary>
    /// Blends along the bottom and top edges by proportion x, then between those two points by y,
    /// and lifts the result by offset along world up. With offScreen set, it writes a fixed far
    /// position instead. Example: (0.5, 0.25) gives the point a quarter of the way up from the
    /// middle of the lower edge.
    /// </summary>
    public void SetObjectTransformOnUI(ref Vector3 pos, Vector2 screenProportion, float offset, bool offScreen)
    {
        Vector3 lower = Vector3.Lerp(LowerLeft.transform.position, LowerRight.transform.position, screenProportion.x);
        Vector3 upper = Vector3.Lerp(UpperLeft.transform.position, UpperRight.transform.position, screenProportion.x);
        pos = offScreen ? new Vector3(666, 666, 666) : Vector3.Lerp(lower, upper, screenProportion.y) + Vector3.up * offset;
    }
}
