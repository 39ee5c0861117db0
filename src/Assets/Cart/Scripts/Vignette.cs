/*
 * While showVignette is set, draws two textures as full-height strips at the left and right screen
 * edges, with depth -255 placing them above other OnGUI drawing.
 */
using UnityEngine;

public class Vignette : MonoBehaviour {

    public float vignetteWidth;
    public float vignetteSpace;

    public bool showVignette;

    public Texture2D vignetteTEX;
    public Texture2D vignetteTEX2;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI ()
    {
        if (showVignette)
        { 
        GUI.depth = -255;

        // Both fields are fractions of screen width; width 0.2 and space 0.05 on 1000 px put the
        // strips at x -50 and x 850.
        GUI.DrawTexture(new Rect(-Screen.width * vignetteSpace, -2, Screen.width * vignetteWidth, Screen.height + 5), vignetteTEX);
        GUI.DrawTexture(new Rect(Screen.width - vignetteWidth*Screen.width+Screen.width*vignetteSpace, -2, Screen.width * vignetteWidth, Screen.height + 5), vignetteTEX2);
        }

    }
}
