/*
 * Slides a row of text objects in and out one after another and writes score texts. Start records
 * each object's resting local position and spaces the element start times evenly across one unit.
 * Each frame the on/off counter advances, scores (with an optional suffix) are written to their
 * text meshes if counters are operational, and each object's progress is computed from the counter
 * timer and applied through the counter's curve. Once the counter has matured the order is
 * reversed, so the last element moves first.
 */
using UnityEngine;

public class EasyFontSlideManage : MonoBehaviour {

    public bool countersOperational;
    public OnOffCounter onOffCounter;
    public EasyFontObj[] fontObjs;
    public EndSignsPrefs[] endSignPrefs;



    public float timeOfEachElement;
    public float timeSpaceBetweenElements;
    public Vector3 offsetVector;

    void Start () {
        for (int i = 0; i < fontObjs.Length; i++)
        {
            fontObjs[i].fontStartPosition = fontObjs[i].fontArrObject.transform.localPosition;
        }
        // With 4 objects the gap is 0.25, so neighbouring elements are staggered by a quarter.
        timeSpaceBetweenElements = 1.0f / fontObjs.Length;
	}
	
	void Update () {

        onOffCounter.Update();
        UpdateCounters();
        UpdateEndSignOffset();
	}
    public void UpdateEndSignOffset()
    {


        if (!onOffCounter.matured)
        {

            for (int i = 0; i < fontObjs.Length; i++)
            {
                fontObjs[i].CalculateOffsetTime(i, timeOfEachElement, timeSpaceBetweenElements, onOffCounter.timer,onOffCounter.matured);
            }
        }
        else
        {

            for (int i = 0; i < fontObjs.Length; i++)
            {
                fontObjs[i].CalculateOffsetTime(fontObjs.Length-1-i, timeOfEachElement, timeSpaceBetweenElements, onOffCounter.timer, onOffCounter.matured);
            }
        }
        for (int i = 0; i < fontObjs.Length; i++)
        {
            fontObjs[i].ApplyOffset(offsetVector, onOffCounter.curveEnter);
        }
    }
    public void UpdateCounters()
    {
        if (countersOperational)
        {
            for (int i = 0; i < endSignPrefs.Length; i++)
            {
                endSignPrefs[i].fontArr.Text = endSignPrefs[i].score.ToString();
                if (endSignPrefs[i].suffix != null)
                {
                    endSignPrefs[i].fontArr.Text = endSignPrefs[i].fontArr.Text+endSignPrefs[i].suffix;
                }
            }
        }
    }

}
[System.Serializable]
public class EasyFontObj
{
    public string name;
    public GameObject fontArrObject;
    public Vector3 fontStartPosition;
    public float startTime;
    public float offsetTime;
    public float offsetAmount;

    

    public void CalculateOffsetTime(int number, float timePerNumber, float timeBetween, float totalTime,bool goingBack)
    {
        // Progress is elapsed time over the per-element duration, minus this element's stagger,
        // clamped to 0..1; e.g. timer 1, duration 2, gap 0.25 and number 2 give 0.5 - 0.5 = 0.
        offsetAmount = totalTime / timePerNumber;
        offsetAmount -= number * timeBetween;
        offsetAmount = Mathf.Clamp01(offsetAmount);
    }
    public void ApplyOffset(Vector3 offset,AnimationCurve curve)
    {
        // A curve value of 0 leaves the object at its start plus the offset; a value of 1 puts it
        // back at its start.
        fontArrObject.transform.localPosition = fontStartPosition+offset-(offset)*curve.Evaluate(offsetAmount);
    }
}
[System.Serializable]
public class EndSignsPrefs
{
    public string name;
    public int score;
    public string suffix;
    public EasyFontTextMesh fontArr;
}
