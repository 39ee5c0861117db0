using UnityEngine;

public class Framerate : MonoBehaviour
{
	
	public GUIText text2;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Uses this frame alone, so it flickers; 0.016 s shows 62.
		text2.text = ((int)(1f/Time.deltaTime)).ToString();
	}
}
