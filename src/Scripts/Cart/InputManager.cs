/*
 * Turns any touch, held left mouse button or space key into tap flags: beginTouch and endTouch
 * each stay true for one frame at a press's start and end, and a press that starts while
 * doubleTapTimer is still running sets doubleTouchInAction until release. Presses are ignored
 * while sleepTimer is above zero.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
	public bool tapped, beginTouch, endTouch;
	public float sleepTimer;
	public float doubleTapTime;

	public bool doubleTouchInAction;
	public float doubleTapTimer;
	
	public TimeSinceStartup tss;
	public GameObject cart;
	
	// Use this for initialization
	void Start ()
	{
		tss = GameObject.Find("TimeSinceStartup").GetComponent<TimeSinceStartup>();
		cart = GameObject.Find("CartContainer");
	}
    public void DoubleTap()
    {
        doubleTouchInAction = true;
        
    }

    public string changable = "-------writable";
	
    // Update is called once per frame
	void Update ()
    {
        
        sleepTimer -= Time.deltaTime;
        doubleTapTimer -= Time.deltaTime;
		if (doubleTapTimer < 0)
			doubleTapTimer = 0;
		if (beginTouch)
			beginTouch = false;
		if (endTouch)
			endTouch = false;
		if (Input.touchCount > 0 || Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
		{
			if (sleepTimer <= 0)
			{
				if (!tapped)
				{
					beginTouch = true;
					if (doubleTapTimer > 0)
					{
						DoubleTap();
						// Clearing the window means a third quick press opens a new window instead
						// of counting as another double tap.
						doubleTapTimer = 0;
					
					}
					else
					{
						doubleTapTimer = doubleTapTime;
					}
				}
				tapped = true;
			}
		}

		else
		{
			if (tapped)
				endTouch = true;
			tapped = false;
			doubleTouchInAction = false;
		}
        
	}
}
