/*
 * For the first five seconds after a level loads, every frame reassigns the grid slots of buttons
 * 3, 18 and 23 and button 20's custom offset on the sibling SlideButtonManager.
 */
using UnityEngine;

public class SlideButtonManagerOverwrite : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeSinceLevelLoad < 5) {
			Fix();
		}
	}
	
	public void Fix() {
		GetComponent<SlideButtonManager>().slideButtons[3].position = 1;
		GetComponent<SlideButtonManager>().slideButtons[18].position = 1;
		GetComponent<SlideButtonManager>().slideButtons[23].position = 1;
		GetComponent<SlideButtonManager>().slideButtons[20].customPosition = new Vector2(0.8f, 0f);
	}

}
