using UnityEngine;

public class ButtonRotationScript : MonoBehaviour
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
	void OnPointerDown()
	{
		mouseDown = true;
	}
	void OnPointerUp()
	{
		mouseDown = false;
		timeMouseDown = 0.0f;
	}
}
