/*
 * Switches the bar parent between two layouts: SetTimed and SetSwipe each apply their own local
 * rotation (from Euler angles), position and scale, then swap the main texture on the assigned
 * material.
 */
using UnityEngine;

public class BarParentScript : MonoBehaviour {
public Vector3 SwipePos;
public Vector3 SwipeRot;
public Vector3 SwipeScale;

public Vector3 TimedPos;
public Vector3 TimedRot;
public Vector3 TimedScale;

public Texture2D timedTexture,swipeTexture;
public Material barParentMaterial;

public void SetTimed()
    {
        transform.localRotation = Quaternion.Euler(TimedRot);
        transform.localPosition = TimedPos;
        transform.localScale = TimedScale;
        // Every renderer that uses this same material object shows the new texture.
        barParentMaterial.SetTexture("_MainTex", timedTexture);

    }
    public void SetSwipe()
    {
        transform.localRotation = Quaternion.Euler(SwipeRot);
        transform.localPosition = SwipePos;
        transform.localScale = SwipeScale;
        barParentMaterial.SetTexture("_MainTex", swipeTexture);
    }
	void Start () {
	
	}
	

	void Update () {
	
	}
}
