/*
 * An asset, creatable from the editor's Create menu, holding one UI animation's speed, start
 * state, two integer curve fields, type and direction.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "UI Animation Asset")]
public class UIAnimationAsset : ScriptableObject
{
    public float animationSpeed = 1;
    public bool enabledOnStart;
    public int enterCurve;
    public int leaveCurve;
    public AnimationType animationType;
    public AnimationDirection animationDirection;
}

public enum AnimationType { move, fade }

public enum AnimationDirection { up, right, left, down }
