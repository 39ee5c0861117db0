/*
 * Repositions slide buttons once at Start, and only when isOn is set. Each swapTargets entry names
 * a preset in aimingButtons and a target button in the SlideButtonManager. The preset's slot
 * number and custom position are copied onto that button.
 */
using UnityEngine;

[System.Serializable]
public class buttonSwapTarget {
	public int smbButton;
	public	int thisButton;
}

[System.Serializable]
public class buttonPositionVec {
	public string title;
	public Vector2 position;
	public int pos;
}

public class PreButtonPositions : MonoBehaviour {
	public bool isOn;
	private SlideButtonManager sbm;
	public buttonSwapTarget[] swapTargets;
	public buttonPositionVec[] aimingButtons;
	
	void Start () {
		sbm = GameObject.Find ("ButtonManager").GetComponent<SlideButtonManager>();
		if(isOn==true) {
			for(int i=0;i<swapTargets.Length;i++) {
				PassDataToButton(swapTargets[i].thisButton, swapTargets[i].smbButton);
			}
		}
	}
	
	
	void Update () {

	}
	
	public void PassDataToButton(int thisButtonNumber,int sbmButtonNumber) {
		// thisButtonNumber indexes aimingButtons, while sbmButtonNumber indexes the manager's
		// slideButtons.
		sbm.slideButtons[sbmButtonNumber].position = aimingButtons[thisButtonNumber].pos;
		sbm.slideButtons[sbmButtonNumber].customPosition = aimingButtons[thisButtonNumber].position;
	}
}
