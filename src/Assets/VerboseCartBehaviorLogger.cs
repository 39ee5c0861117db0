/*
 * Writes a line-by-line readout into the UI Text each frame. It covers the cart's jump stage,
 * debug push values, gravity vector and x rotation. It also shows the Rigidbody's velocity, mass
 * and drag.
 */
using UnityEngine;

public class VerboseCartBehaviorLogger : MonoBehaviour
{

	public UnityEngine.UI.Text text;
	
	public CartBehav cartBehav;
	void Start ()
	{
	}
	
	void Update ()
	{
		// Skips the frame without a Rigidbody, since the readout below reads it several times.
		if( cartBehav.GetComponent<Rigidbody>() == null )
			return;

		string s = 
		
		
			"jumstage: "+cartBehav.jumpStage + "\n" +
			"addToSpeedBeforeJump: " + cartBehav.debugAddBeforeJump + "\n" +
			"gravityPush: " + cartBehav.debugGravityPush + "\n" +
			"GravSpeedVector\nx: " + cartBehav.GravSpeedVector.x +"\n"+
			"y: " + cartBehav.GravSpeedVector.y +"\n"+
			"z: " + cartBehav.GravSpeedVector.z +"\n"+
			
			"x rot: " + cartBehav.transform.rotation.eulerAngles.x +"\n"+
			
			"x vel: " + cartBehav.GetComponent<Rigidbody>().velocity.x + "\n" +
			"y vel: " + cartBehav.GetComponent<Rigidbody>().velocity.y + "\n" +
			"z vel: " + cartBehav.GetComponent<Rigidbody>().velocity.z + "\n" +
			"Mass: " + cartBehav.GetComponent<Rigidbody>().mass + "\n" +
			"Drag: " + cartBehav.GetComponent<Rigidbody>().drag + "\n" +
			"AngularDrag: " + cartBehav.GetComponent<Rigidbody>().angularDrag + "\n";
			
		text.text = s;
	}
}
