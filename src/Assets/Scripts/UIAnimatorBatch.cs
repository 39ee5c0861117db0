/*
 * Switches the active flag of every listed UIAnimator together; the Activate and Deactivate
 * context-menu entries set them all to true or false.
 */
using UnityEngine;

public class UIAnimatorBatch : MonoBehaviour
{
    public UIAnimator[] uiAnimators;
    public void SetUIAnimators(bool activate)
    {
        foreach (UIAnimator uiAnimator in uiAnimators)
        {
            uiAnimator.SetEnabled(activate);
        }
    }
    [ContextMenu("Activate")]
    public void Activate()
    {
        SetUIAnimators(true);
    }
    [ContextMenu("Deactivate")]
    public void Deactivate()
    {
        SetUIAnimators(false);
    }
}
