using UnityEngine;

public class CameraIntermediaryHeight : MonoBehaviour {
    public AnimationCurve curve;
    public float amount;
    public Vector3 finalOffset = new Vector3(-.18f,.4f, 13);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Curve maps world height to a blend factor; Lerp clamps it, so results stay between zero
        // and finalOffset.
        amount = curve.Evaluate(transform.position.y);
        transform.localPosition = Vector3.Lerp(Vector3.zero, finalOffset, amount);
    }
}
