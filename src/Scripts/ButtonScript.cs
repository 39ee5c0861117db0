/*
 * Routes a mouse click on this object to the event panel: Activate and ActivateFree both activate
 * the current event, Skip skips it, and Test runs after any click.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour
{
	public ButtonEnum thisButtonEnum;
    
    public void Test()
    {
    }
	void OnMouseDown()
	{
		if(thisButtonEnum==ButtonEnum.Activate)
		{
			GameManager.instance.eventMenuManager.gui3DPanelHolder.ActivateCurrentEvent();	
		}
		if(thisButtonEnum==ButtonEnum.ActivateFree)
		{
			GameManager.instance.eventMenuManager.gui3DPanelHolder.ActivateCurrentEvent();	
		}
		
		if(thisButtonEnum==ButtonEnum.Skip)
		{
			GameManager.instance.eventMenuManager.gui3DPanelHolder.SkipCurrentEvent();	
		}
        Test();
	}
}
