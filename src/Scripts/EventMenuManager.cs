/*
 * Drives a 3D event panel that slides its planes in and out and then closes itself.
 * EventMenuManager initializes the panel in Awake. Each frame it updates the panel and fills the
 * panel's six texts from localization entries, three of them chosen by the event at
 * eventAskedAbout. Setting enable opens the panel, and setting disable closes it; both activate
 * and skip set disable. Closing starts a short countdown that ends by resetting the cart's jump
 * stage. Each plane follows its own on/off counter, blending between its start position and a
 * hidden position shifted by its offset.
 */
using UnityEngine;

public class EventMenuManager : MonoBehaviour
{
    public int eventAskedAbout;
    public Gui3DPanelHolder gui3DPanelHolder;
    public EventManagerEventHolder eventHolder;
	// Use this for initialization
	void Awake ()
	{
        gui3DPanelHolder.Initialize();
	}
	
	// Update is called once per frame
	void Update ()
	{
        gui3DPanelHolder.Update();
        UpdateTextsForEvent();
        
	}
    public void UpdateTextsForEvent()
    {
        gui3DPanelHolder.texts[0].Text = GameManager.instance.localizationText.loc[159].a;
        gui3DPanelHolder.texts[1].Text = GameManager.instance.localizationText.loc[159].a;
        gui3DPanelHolder.texts[2].Text = GameManager.instance.localizationText.loc[160].a;
        // eventAskedAbout must be a valid index into events, and each event's loc fields must be
        // valid indices into the localization list.
        gui3DPanelHolder.texts[3].Text = GameManager.instance.localizationText.loc[eventHolder.events[eventAskedAbout].eventNameloc].a;
        gui3DPanelHolder.texts[4].Text = GameManager.instance.localizationText.loc[eventHolder.events[eventAskedAbout].eventSubtitleloc].a;
        gui3DPanelHolder.texts[5].Text = GameManager.instance.localizationText.loc[eventHolder.events[eventAskedAbout].eventHintloc].a;
    }
}

[System.Serializable]
public class Gui3DPanelHolder
{
    public bool enabled;
    public bool enable;
    public bool disable;
    public bool binaryChoice;
    public float timeOffset;
    public float timer;
    public Gui3DObjectInfo[] objectInfo;
    public EasyFontTextMesh[] texts;
    public float timerToEndEventManagerWindow;
    public GameObject[] buttonArray;
    public CartBehav cart;

    public void Initialize()
    {
          
        
        for (int i = 0; i < objectInfo.Length; i++)
        {
            objectInfo[i].Initialize();
        }
    }
    public void Update()
    {
        UpdateIndividualElements();
        UpdatePanelTimer();
        UpdateOnOffness();
        UpdateTimerToEnd();
        ShowHideButtonsManage();
        

    }
    public void UpdateTimerToEnd()
    {
        if(timerToEndEventManagerWindow>0)
        {
            timerToEndEventManagerWindow -= Time.deltaTime;
        }
        // When the countdown passes zero, setting it to -108 puts it outside the -100..0 window,
        // so GoBackToGame runs once per closing; a value of exactly 0 triggers nothing.
        if(timerToEndEventManagerWindow<0&&timerToEndEventManagerWindow>-100)
        {
            timerToEndEventManagerWindow = -108;
            GoBackToGame();
        }

    }
    public void UpdatePanelTimer()
    {

        timer += Time.deltaTime;
        if (enable)
        {
            enable = false;
            enabled = true;
            timer = 0;
            cart.jumpStage = 8;
        }
        else if (disable)
        {
            timerToEndEventManagerWindow=.43f;
            disable = false;
            enabled = false;
            timer = 0;
        }
    }
    public void GoBackToGame()
    {
        cart.ResetJumstageToZero();
    }
    public void ActivateCurrentEvent()
    {
        disable = true;
    }
    public void SkipCurrentEvent()
    {
        disable = true;
    }
    public void UpdateOnOffness()
    {
        if (enabled)
        {
            for (int i = 0; i < objectInfo.Length; i++)
            {
                // Planes switch on in index order: with timeOffset 0.1, plane 2 turns on once the
                // timer exceeds 0.2.
                if (timer > timeOffset * i)
                {
                    objectInfo[i].onOffCounter.On = true;
                }
                else
                {
                    objectInfo[i].onOffCounter.On = false;
                }
            }
        }
        else
        {
            for (int i = objectInfo.Length; i > 0; i--)
            {
                // On the closing frame the timer was just reset to 0, so the planes stay on; from
                // the next frame they all switch off together.
                if (timer > 0)
                {
                    objectInfo[i-1].onOffCounter.On = false;
                }
                else
                {
                    objectInfo[i-1].onOffCounter.On = true;
                }
            }
        }
    }
    public void UpdateIndividualElements()
    {
        for (int i = 0; i < objectInfo.Length; i++)
        {
            objectInfo[i].Update();
        }

    }

    public void ShowHideButtonsManage()
    {
        // buttonArray needs at least three entries: a binary choice shows buttons 0 and 1, and
        // otherwise only button 2 is shown.
        if (binaryChoice)
        {
            buttonArray[0].SetActive(true);
            buttonArray[2].SetActive(false);
            buttonArray[1].SetActive(true);
        }
        else
        {
            buttonArray[0].SetActive(false);
            buttonArray[2].SetActive(true);
            buttonArray[1].SetActive(false);
        }
    
}
}

[System.Serializable]
public class Gui3DObjectInfo
{
    public OnOffCounter onOffCounter;
    public GameObject plane3d;
    public Vector3 offset;
    Vector3 startPosition;
    Vector3 hiddenPostition;
    public void Initialize()
    {
        startPosition = plane3d.transform.position;
        hiddenPostition = startPosition + offset;
    }
    public void Update()
    {
        onOffCounter.Update();
        // Vector3.Lerp clamps its factor, so counter values outside 0..1 hold the plane at one
        // end.
        plane3d.transform.position = Vector3.Lerp(hiddenPostition, startPosition, onOffCounter.timerMutated);
    }

}


[System.Serializable]
public class EventManagerEventHolder
{

    public EventManagerEvent currentEvent;
    public EventManagerEvent[] events;
    public int eventHistoryCounter;
}
