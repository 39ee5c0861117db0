/*
 * Drives simple move and fade animations on a UI element from a list of UIAnimationAsset settings.
 * Awake records the element's starting position, scale, size and colour. Start turns each asset
 * into an AnimationEntry. Every frame, Update first copies the component's active flag into all
 * entries, then advances each entry's OnOffCounter and applies its animValue. A value of 0 leaves
 * the element at its start position and alpha, and 1 means fully moved or faded. When an entry is
 * switched on or reaches 1, it shows or hides the element's children and Image through SetVisible.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAnimator : MonoBehaviour
{
    public bool active;

    public UIAnimationAsset[] animationAssets;
    [Header("Debug")]
    public AnimationEntry[] animationEntries;
    

    [Header("StartParame")]
    [HideInInspector]
    public Vector3 startScale;
    [HideInInspector]
    public Vector3 startPosition;
    [HideInInspector]
    public Vector2 startAnchoredPosition;
    [HideInInspector]
    public Vector2 startSizeDelta;
    [HideInInspector]
    public Color startColor;

    /// <summary>
    /// Captures the rest state the animations are measured from. It needs a RectTransform on the
    /// same object. If both an Image and a Text are present, the Text colour wins because it is
    /// read second.
    /// </summary>
    void Awake()
    {
        startAnchoredPosition = this.GetComponent<RectTransform>().anchoredPosition;
        startSizeDelta = this.GetComponent<RectTransform>().sizeDelta;
        startPosition = this.transform.position;
        startScale = this.transform.localScale;
        if (this.GetComponent<Image>() != null)
        {
            startColor = this.GetComponent<Image>().color;
        }         
        if (this.GetComponent<Text>() != null)
        {
            startColor = this.GetComponent<Text>().color;
        }
    }
    private void Start()
    {
        ReloadAnimators();
    }
    [ContextMenu("Reload Animators")]
    public void ReloadAnimators()
    {
        // Rebuilds entries one-to-one with animationAssets. Run this again after changing that
        // array, because UpdateAnimEntries counts assets but indexes entries.
        animationEntries = new AnimationEntry[animationAssets.Length];
        for (int i = 0; i < animationAssets.Length; i++)
        {
            animationEntries[i] = new AnimationEntry(animationAssets[i], this.gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The active flag is pushed first so each entry updates with this frame's value.
        UpdateActive();
        UpdateAnimEntries();
    }
    public void UpdateAnimEntries()
    {
        for (int i = 0; i < animationAssets.Length; i++)
        {
            animationEntries[i].Update();
            UpdateSpecificAnimationEntry(animationEntries[i]);
        }
    }
    /// <summary>
    /// Move changes one axis only, offsetting from the start position by a share of the screen
    /// size: with animValue 0.5 on a 1080-pixel-high screen, up puts y at start + 540. Fade sets
    /// alpha to startColor.a * (1 - animValue), so a start alpha of 1 at animValue 0.25 gives 0.75,
    /// keeping the current RGB.
    /// </summary>
    public void UpdateSpecificAnimationEntry(AnimationEntry entry)
    {
        switch (entry.animationType)
        {
            case AnimationType.move:
                switch (entry.animationDirection)
                {
                    case AnimationDirection.up:
                        this.transform.position = new Vector3(this.transform.position.x, (startPosition.y + Screen.height * entry.animValue), this.transform.position.z);
                        break;
                    case AnimationDirection.right:
                        this.transform.position = new Vector3(startPosition.x + (Screen.width * entry.animValue), this.transform.position.y, this.transform.position.z);
                        break;
                    case AnimationDirection.left:
                        this.transform.position = new Vector3(startPosition.x - (Screen.width * entry.animValue), this.transform.position.y, this.transform.position.z);
                        break;
                    case AnimationDirection.down:
                        this.transform.position = new Vector3(this.transform.position.x, (startPosition.y - Screen.height * entry.animValue), this.transform.position.z);
                        break;
                    default:
                        break;
                }
                break;
            case AnimationType.fade:
                if (this.GetComponent<Image>() != null)
                {
                    this.GetComponent<Image>().color = new Color( this.GetComponent<Image>().color.r, this.GetComponent<Image>().color.g, this.GetComponent<Image>().color.b, (startColor.a * (1 - entry.animValue)));
                }
                if (this.GetComponent<Text>() != null)
                {
                    this.GetComponent<Text>().color = new Color(this.GetComponent<Text>().color.r, this.GetComponent<Text>().color.g, this.GetComponent<Text>().color.b, (startColor.a * (1 - entry.animValue)));
                }
                break;
            default:
                break;
        }
    }
    public void UpdateActive()
    {
        for (int i = 0; i < animationEntries.Length; i++)
        {
            animationEntries[i].active = active;
        }
    }

    /// <summary>
    /// Only stores the flag; entries pick it up on the next Update through UpdateActive.
    /// </summary>
    public void SetEnabled(bool setActiveBool)
    {
        active = setActiveBool;
    }

    /// <summary>
    /// Toggles every direct child's GameObject and this object's Image, but leaves a Text on this
    /// object unchanged.
    /// </summary>
    public void SetVisible(bool setVisible)
    {
        
        foreach (Transform item in transform)
        {
            item.gameObject.SetActive(setVisible);
        }
        if (gameObject.GetComponent<Image>() != null)
        {
            gameObject.GetComponent<Image>().enabled = setVisible;
        }        
    }
    /// <summary>
    /// Per-asset animation state: an OnOffCounter that runs toward or away from 1 and the
    /// previous-frame values used to detect switch-on and finish.
    /// </summary>
    [System.Serializable]
    public class AnimationEntry
    {
        public bool active;

        OnOffCounter onOff;
        [HideInInspector]
        public AnimationType animationType;
        [HideInInspector]
        public AnimationDirection animationDirection;

        Vector2 anchoredPositionStart;

        public float animValue;

        bool deltaOnOff;
        float deltaAnimValue;

        GameObject parent;
        public AnimationEntry()
        {

        }
        /// <summary>
        /// Needs UIAnimationManager.instance to be set before this runs. The enter and leave curve
        /// enums are cast to ints and used as indices into its curve list, so each value must be a
        /// valid index there.
        /// </summary>
        public AnimationEntry(UIAnimationAsset animationAsset,GameObject parent)
        {
            onOff = new OnOffCounter();
            onOff.maxTimer = 1;
            onOff.timerSpeed = animationAsset.animationSpeed;
            onOff.timerMutatedMultiplier = 1;
            onOff.On = animationAsset.enabledOnStart;
            onOff.curveEnter = UIAnimationManager.instance.curveAsset.curveEntries[(int)animationAsset.enterCurve].curve;
            onOff.curveLeave = UIAnimationManager.instance.curveAsset.curveEntries[(int)animationAsset.leaveCurve].curve;
            animationType = animationAsset.animationType;
            animationDirection = animationAsset.animationDirection;

            this.parent = parent;
        }
        /// <summary>
        /// On is overwritten from active before the counter steps, so the counter itself never
        /// decides on or off.
        /// </summary>
        public void Update()
        {
            onOff.On = active;
            onOff.Update();
            animValue = onOff.timerMutatedInversed;
            CheckForTurnOffTurnOn();
        }
        /// <summary>
        /// Detects edges against last frame: the element is shown the first frame On turns true,
        /// and hidden the frame animValue first reaches 1 from below. Because deltaAnimValue starts
        /// at 0, an entry whose first animValue is already 1 hides the element on its first update.
        /// </summary>
        public void CheckForTurnOffTurnOn()
        {
            if (onOff.On && !deltaOnOff)
            {
                Debug.Log("UI " + parent.name + " turned on");
                SetVisible(true);
            }
            if (deltaAnimValue < 1 && animValue >= 1)
            {
                Debug.Log("UI " + parent.name + " turned off");
                SetVisible(false);
            }
            deltaOnOff = onOff.On;
            deltaAnimValue = animValue;
        }
        public void SetVisible(bool setVisible)
        {
                // Goes through the owning UIAnimator, so every entry on the same object shows or
                // hides the same children.
                parent.GetComponent<UIAnimator>().SetVisible(setVisible);   
        }
    }
}
