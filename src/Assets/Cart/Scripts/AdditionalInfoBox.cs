/*
 * Serializable settings for one info box: screen-fraction rectangle, text, style flags, visibility
 * counter and a looping sideways animation whose pixel offset lands in addonSideways.
 */
using UnityEngine;

[System.Serializable]
public class AdditionalInfoBox
{
    public string title;
    public OnOffCounter onOff;
    public Vector4 winPos;

    public string textContent;

    public bool transparent;
    public bool left;
    public bool right;

    public AnimationCurve sidewaysMove;
    public float sidewaysMoveDist;
    public bool sidewaysMoveOn;
    public float sidewaysMoveTime;
    public float sidewaysMoveSpeed;
    public float addonSideways;

 


}
