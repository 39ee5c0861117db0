using UnityEngine;
using UnityEngine.UI;

public class UIAnimationManager : MonoBehaviour {

	public static UIAnimationManager instance;

	public AnimationCurveAsset curveAsset;

	// Use this for initialization
	void Awake () {
		// The last instance to wake becomes the static instance that exposes curveAsset.
		instance = this;
		
	}

	void Start()
	{
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
