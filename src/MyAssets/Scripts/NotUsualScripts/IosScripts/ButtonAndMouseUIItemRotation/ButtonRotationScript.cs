/*
 * Times how long a pointer stays held on this UI element, adding frame time while held.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonRotationScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public bool mouseDown;
	public float timeMouseDown;
	
	void Update()
	{
		if(mouseDown)
		{
			timeMouseDown += Time.deltaTime;
		}
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		mouseDown = true;
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		mouseDown = false;
		// Zeroed on release, so each press is timed from zero.
		timeMouseDown = 0.0f;
	}
}
