/*
 * Eases a value in and out. Each Update moves timer toward maxTimer while On, or toward 0 while
 * off, and maps timer / maxTimer through the enter or leave curve, scaled by the multiplier.
 */
using UnityEngine;

[System.Serializable]
public class OnOffCounter
{
    public bool On;
    public bool matured;
    public float timer;
    public float maxTimer = 1;
    public float timerSpeed = 1;
    public float timerMutatedMultiplier = 1;
    public float timerMutated;
    public float timerMutatedInversed;
    public AnimationCurve curveEnter;
    public AnimationCurve curveLeave;

    public void Update()
    {
        timer = Mathf.Clamp(timer + (On ? 1 : -1) * Time.deltaTime * timerSpeed, 0, maxTimer);
        // matured stays true once the timer is full, until it has fallen all the way back to 0.
        if (timer == maxTimer) matured = true;
        if (timer == 0) matured = false;
        // Example: maxTimer 1 and timerSpeed 2 with On go from 0 to full in 0.5 seconds.
        timerMutated = (On ? curveEnter : curveLeave).Evaluate(timer / maxTimer) * timerMutatedMultiplier;
        timerMutatedInversed = 1 - timerMutated;
    }
}
