/*
 * Edge-triggered show and hide for a named group of Animators. UpdateShowingAndHiding compares
 * enabled and isAllowedToShow with the previous call's values, firing Hide once when enabled falls
 * and Show once when the entry becomes both enabled and allowed. Each trigger resets the opposite
 * one, so a pending opposite trigger cannot fire afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIBatchEntry {
    public string name;
    public bool enabled;
    public bool isAllowedToShow = true;
    public Animator[] animators;

    private bool oldEnabled;
    private bool oldIsAllowedToShow;
   

    public void Show () {
        if (isAllowedToShow)
        {
            foreach (var animator in animators)
            {
                animator.GetComponent<Animator>().SetTrigger(Animator.StringToHash("show"));
                animator.GetComponent<Animator>().ResetTrigger("hide");
            };
        }
    }
    public void Hide () {
        foreach (var animator in animators)
        {
            animator.GetComponent<Animator>().SetTrigger(Animator.StringToHash("hide"));
            animator.GetComponent<Animator>().ResetTrigger("show");

        };
    }

    public void UpdateShowingAndHiding () {
        
        if (oldEnabled == true &&
            enabled == false)
        {
            Hide();
        };

        if ((oldEnabled == false || oldIsAllowedToShow == false) &&
            enabled == true && isAllowedToShow)
        {
            Show();
        };

        // Both previous values start false, so a first call with enabled and isAllowedToShow set
        // fires Show.
        oldEnabled = enabled;
        oldIsAllowedToShow = isAllowedToShow;
    }
}
