/*
 * Drives a set of on-screen info boxes through Unity's immediate-mode GUI. Update fills box text
 * from localized strings and save data, clears boxes 3 to 11 while shop.mig is set, switches the
 * high-score boxes 0 to 2 on or off, then advances every box's OnOffCounter and sideways
 * animation. OnGUI draws each box whose counter is still above zero. The objects found by name in
 * Start must exist before the first Update, and addIn needs at least 12 entries because indices up
 * to 11 are used directly.
 */
using UnityEngine;

public class AdditionalInfo : MonoBehaviour
{
    public bool mig;

    LocalizationText loc;
    Save save;
    CartBehav cBeh;
    Shop shop;
    public bool debug;

    public bool highscoreSigns;

    /// <summary>
    /// Entries 0 to 2 form the high-score panel, and AdditionalInfoManager switches entries 3 to 11
    /// on one at a time.
    /// </summary>
    public AdditionalInfoBox[] addIn;
    public GUIStyle infoBoxStyle;
    public GUIStyle infoBoxStyleLEFT;
    public GUIStyle infoBoxStyleRIGHT;
    public GUIStyle emptyBoxStyle;
    // Use this for initialization
    void Start()
    {
        loc = GameObject.Find("LocalizationText").GetComponent<LocalizationText>();
        save = GameObject.Find("Save").GetComponent<Save>();
        cBeh = GameObject.Find("CartContainer").GetComponent<CartBehav>();
        shop = GameObject.Find("ScriptContainer").GetComponent<Shop>();
    }

    // Update is called once per frame
    void Update()
    {
        if (shop.mig)
        {
            addIn[3].textContent = string.Empty;
            addIn[4].textContent = string.Empty;
            addIn[5].textContent = string.Empty;
            addIn[6].textContent = string.Empty;

            addIn[7].textContent = string.Empty;
            addIn[8].textContent = string.Empty;
            addIn[9].textContent = string.Empty;
            addIn[10].textContent = string.Empty;

            addIn[11].textContent = string.Empty;
        }
        else
        {
            addIn[3].textContent = "   " + loc.loc[121].a;
            addIn[4].textContent = "   " + loc.loc[124].a;
            addIn[5].textContent = "   " + loc.loc[123].a;
            addIn[6].textContent = "   " + loc.loc[126].a;

            addIn[7].textContent = loc.loc[125].a+"      ";
            addIn[8].textContent = loc.loc[122].a+"      ";
            addIn[9].textContent = loc.loc[127].a+"      ";
            addIn[10].textContent = loc.loc[132].a + "      ";

            addIn[11].textContent = "   " + loc.loc[135].a;
        }

        // Recomputed every frame, so a value set elsewhere lasts only until the next Update; the
        // panel needs gameState 0 and a saved score above 1.
        if (shop.gameState == 0 && save.highScoreSlot.score > 1)
        {
            highscoreSigns = true;
        }
        else
        {
            highscoreSigns = false;
        }

        if (highscoreSigns)
        {
            addIn[0].onOff.On = true;
            addIn[1].onOff.On = true;
            addIn[2].onOff.On = true;

            addIn[0].textContent = HighscoreHardCode();
            addIn[1].textContent = HighscoreHardCode2();
            addIn[2].textContent = HighscoreHardCode3();

        }
        else
        {
            addIn[0].onOff.On = false;
            addIn[1].onOff.On = false;
            addIn[2].onOff.On = false;

        }

        for (int i = 0; i < addIn.Length; i++)
        {
            addIn[i].onOff.Update();

            if (addIn[i].sidewaysMoveOn)
            {
                // The sideways loop runs only while onOff.timer equals exactly 1; at any other
                // value addonSideways keeps its last offset.
                if (addIn[i].onOff.timer == 1)
                {
                    addIn[i].sidewaysMoveTime += Time.deltaTime * addIn[i].sidewaysMoveSpeed;
                    // Wraps the phase back to 0 once it passes 1, e.g. speed 0.5 at 0.02 s per
                    // frame adds 0.01 per frame, so one loop of the curve takes about 100 frames.
                    if (addIn[i].sidewaysMoveTime > 1) addIn[i].sidewaysMoveTime = 0;
                    addIn[i].addonSideways = addIn[i].sidewaysMove.Evaluate(addIn[i].sidewaysMoveTime);
                    // Converts the curve value to pixels: value 0.2 with sidewaysMoveDist 0.1 on a
                    // 1920 px wide screen gives 38.4 px.
                    addIn[i].addonSideways *= Screen.width * addIn[i].sidewaysMoveDist;
                }
            }
        }        
    }

    void OnGUI()
    {
        // While the menu shows its own signs nothing is drawn, though Update still advances the
        // counters.
        if (!cBeh.gameMenu.showSignsInMenu)
        {
            for (int i = 0; i < addIn.Length; i++)
            {
                if (addIn[i].onOff.timerMutated > 0)
                {
                    GUIContent tempGUI = new GUIContent();

                    tempGUI.text = addIn[i].textContent;

                    // winPos holds screen fractions (x, y, width, height), so (0.1, 0.2, 0.3, 0.1)
                    // on 1000 by 800 gives a 300 by 80 box at (100, 160) before offsets; y also
                    // gets timerMutatedInversed times screen height, and the style is picked with
                    // transparent first, then left, then right.
                    GUI.Box(new Rect(addIn[i].winPos.x * Screen.width + (addIn[i].sidewaysMoveOn == true ? addIn[i].addonSideways : 0),
                        addIn[i].winPos.y * Screen.height + addIn[i].onOff.timerMutatedInversed * Screen.height, addIn[i].winPos.z * Screen.width,
                        addIn[i].winPos.w * Screen.height), tempGUI,
                        addIn[i].transparent == true ? emptyBoxStyle : (addIn[i].left == true ? infoBoxStyleLEFT : (addIn[i].right == true ? infoBoxStyleRIGHT : infoBoxStyle)));

                }

            }
        }
    }

    public string TimeFromSeconds(float minutesINFloat)
    {
        // The cast truncates toward zero, so 12.9 becomes 12 before the localized unit is
        // appended.
        int minutesINT = (int)(minutesINFloat);

        string minutesSTR = minutesINT + " " + loc.loc[108].a;

        return minutesSTR;
    }

    public string HighscoreHardCode()
    {
        string res = loc.loc[58].a + " " + "\n"
             + loc.loc[59].a + " " + "\n"
             + loc.loc[60].a + " " + "\n"
             + loc.loc[61].a + " " + "\n"
             + loc.loc[114].a + " ";

        return res;
    }

    public string HighscoreHardCode2()
    {
        // Each line pairs with the label on the same line of HighscoreHardCode; the fifth comes
        // from achievements[33].maxScore rather than highScoreSlot.
        string res = save.highScoreSlot.score + " $" + "\n"
             + save.highScoreSlot.length + " m" + "\n"
             + save.highScoreSlot.height + " m" + "\n"
             + save.highScoreSlot.finesse + "  " + "\n"
             + TimeFromSeconds(save.achievements[33].maxScore);

        return res;
    }

    public string HighscoreHardCode3()
    {
        // Only four lines, for score, length, height and finesse; the fifth label gets no date.
        string res = save.GiveMeDateTime(save.highScoreSlot.scoreTime) + "\n"
             + save.GiveMeDateTime(save.highScoreSlot.lengthTime) + "\n"
             + save.GiveMeDateTime(save.highScoreSlot.heightTime) + "\n"
             + save.GiveMeDateTime(save.highScoreSlot.finesseTime);

        return res;
    }

}
