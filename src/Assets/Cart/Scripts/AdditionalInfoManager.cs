/*
 * Picks at most one hint box of AdditionalInfo to show in the shop. Each Update first lets
 * CheckPhase advance phase past every step whose cart element states pass its check, then allows a
 * hint only when InShop and showHints are set, phase is 6 or lower and the save.cat.cat slot
 * paired with that phase equals 1. When allowed, boxes 3 to 11 go off and box phasesReal[phase]
 * goes on; a refill reminder can then force box 5 on. UpdateCPoints separately turns element
 * states into the levels stored in cPoints.
 */
using UnityEngine;

public class AdditionalInfoManager : MonoBehaviour
{
    public bool refilReminder;

    
    Save save;
    CartBehav cart;
    AdditionalInfo ai;
    public CartElementsPoints cPoints;


    /// <summary>
    /// Maps a phase to an index into ai.addIn; only phases 0 to 6 reach it, so it needs at least 7
    /// entries holding valid addIn indices.
    /// </summary>
    public int[] phasesReal;
    public int phase;
    public bool materializePhase;

    public bool InShop;
    public bool showHints;

    // Use this for initialization
    void Start () {

        cart = GameObject.Find("CartContainer").GetComponent<CartBehav>();
        ai = GameObject.Find("AdditionalInfo").GetComponent<AdditionalInfo>();
        save = GameObject.Find("Save").GetComponent<Save>();
       

    }
	
	// Update is called once per frame
	void Update () {

        CheckPhase();

        // Rebuilt from InShop and showHints each frame, so the per-phase checks below can only
        // clear it, never set it.
        if (InShop && showHints) { materializePhase = true; }
        else materializePhase = false;

        if (InShop)
        {
            // Each phase pairs with one save.cat.cat slot, e.g. phase 2 needs cat[7] equal to 1;
            // outside the shop these checks are skipped, but materializePhase is already false
            // there.
            if (phase == 0)
            {
                if (save.cat.cat[2] != 1)
                {
                    materializePhase = false;
                }
            }

            if (phase == 1)
            {
                if (save.cat.cat[5] != 1)
                {
                    materializePhase = false;
                }
            }

            if (phase == 2)
            {
                if (save.cat.cat[7] != 1)
                {
                    materializePhase = false;
                }
            }
            if (phase == 3)
            {
                if (save.cat.cat[1] != 1)
                {
                    materializePhase = false;
                }
            }
            if (phase == 4)
            {
                if (save.cat.cat[4] != 1)
                {
                    materializePhase = false;
                }
            }
            if (phase == 5)
            {
                if (save.cat.cat[0] != 1)
                {
                    materializePhase = false;
                }
            }
            if (phase == 6)
            {
                if (save.cat.cat[3] != 1)
                {
                    materializePhase = false;
                }
            }

            if (phase == 7)
            {
                if (save.cat.cat[8] != 1)
                {
                    materializePhase = false;
                }
            }

        }


        // Because && binds before ||, this reads (phase > 6 && materializePhase) ||
        // !materializePhase, so whenever no hint is allowed or phase is past 6, boxes 3 to 11 go
        // off and the hint is cancelled.
        if (phase > 6 && materializePhase || !materializePhase)
        {
            for (int i = 3; i < 12; i++)
            {
                ai.addIn[i].onOff.On = false;
            }
            materializePhase = false;
        }

        if (materializePhase)
        {
            // Clearing all nine first leaves at most one hint on; if phasesReal[2] were 4, phase 2
            // would leave only box 4 on.
            for (int i = 3; i < 12; i++)
            {
                ai.addIn[i].onOff.On = false;
            }
            ai.addIn[phasesReal[phase]].onOff.On = true;
        }

        // Runs after the hint logic, so it can switch box 5 back on even though the block above
        // just turned it off.
        if (save.cat.cat[4] == 1 && refilReminder && InShop && phase > 3)
        {
            ai.addIn[5].onOff.On = true;
        }

       


    }

    public void CheckPhase()
    {
        // The checks run in sequence within one call, so several steps can pass at once: at phase
        // 0 with states 27 and 48 both below 2, phase moves to 1 and then to 2 in the same frame.
        if (phase == 0)
        {
          if (cart.localSave.cartElementStates[27] < 2 || cart.localSave.cartElementStates[26] < 2)
            {
                phase++;
            }
        }
        if (phase == 1)
        {
            if (cart.localSave.cartElementStates[48] < 2 || cart.localSave.cartElementStates[47] < 2)
            {
                phase++;
            }
        }
        if (phase == 2)
        {
            if (cart.localSave.cartElementStates[2] < 2 || cart.localSave.cartElementStates[3] < 2 || cart.localSave.cartElementStates[4] < 2)
            {
                phase++;
            }
        }
        if (phase == 3)
        {
            if (cart.localSave.cartElementStates[13] < 2 || cart.localSave.cartElementStates[14] < 2)
            {
                phase++;
            }
        }
        if (phase == 4)
        {
            if (cart.localSave.cartElementStates[40] < 2 || cart.localSave.cartElementStates[41] < 2)
            {
                phase++;
            }
        }
        
        if (phase == 5)
        {
            if (cart.localSave.cartElementStates[71] < 18)
            {
                phase++;
            }
        }

        if (phase == 6)
        {
            if (cart.localSave.cartElementStates[34] < 2 || cart.localSave.cartElementStates[35] < 2)
            {
                phase++;
            }
        }
        if (phase == 7)
        {
            // Unlike the other steps, where any one listed state suffices, this one needs all
            // three states below 18.
            if (cart.localSave.cartElementStates[72] < 18 && cart.localSave.cartElementStates[73] < 18 && cart.localSave.cartElementStates[74] < 18)
            {
                phase++;
            }
        }

        // Once this step passes, phase stays at 9 because no step checks that value.
        if (phase == 8)
        {
            if (cart.localSave.cartElementStates[85] < 2 || cart.localSave.cartElementStates[84] < 2)
            {
                phase++;
            }

        }
    }


    public void UpdateCPoints()
    {

        // Scans from the highest index down and stops at the first state below 2, e.g. states 12
        // to 5 at 2 or more and state 4 at 1 gives cart 3; if none is below 2, cPoints.cart keeps
        // its previous value.
        if (cart.localSave.cartElementStates[12] < 2) { cPoints.cart = 11; } else
        if (cart.localSave.cartElementStates[11] < 2) { cPoints.cart = 10; } else
        if (cart.localSave.cartElementStates[10] < 2) { cPoints.cart = 9; } else
        if (cart.localSave.cartElementStates[9] < 2) { cPoints.cart = 8; } else
        if (cart.localSave.cartElementStates[8] < 2) { cPoints.cart = 7; } else
        if (cart.localSave.cartElementStates[7] < 2) { cPoints.cart = 6; } else
        if (cart.localSave.cartElementStates[6] < 2) { cPoints.cart = 5; } else
        if (cart.localSave.cartElementStates[5] < 2) { cPoints.cart = 4; } else
        if (cart.localSave.cartElementStates[4] < 2) { cPoints.cart = 3; } else
        if (cart.localSave.cartElementStates[3] < 2) { cPoints.cart = 2; } else
        if (cart.localSave.cartElementStates[2] < 2) { cPoints.cart = 1; } else
        if (cart.localSave.cartElementStates[1] < 2) { cPoints.cart = 0; };


        if (cart.localSave.cartElementStates[24] < 2) { cPoints.rocket = 11; } else
        if (cart.localSave.cartElementStates[23] < 2) { cPoints.rocket = 10; } else
        if (cart.localSave.cartElementStates[22] < 2) { cPoints.rocket = 9; } else
        if (cart.localSave.cartElementStates[21] < 2) { cPoints.rocket = 8; } else
        if (cart.localSave.cartElementStates[20] < 2) { cPoints.rocket = 7; } else
        if (cart.localSave.cartElementStates[19] < 2) { cPoints.rocket = 6; } else
        if (cart.localSave.cartElementStates[18] < 2) { cPoints.rocket = 5; } else
        if (cart.localSave.cartElementStates[17] < 2) { cPoints.rocket = 4; } else
        if (cart.localSave.cartElementStates[16] < 2) { cPoints.rocket = 3; } else
        if (cart.localSave.cartElementStates[15] < 2) { cPoints.rocket = 2; } else
        if (cart.localSave.cartElementStates[14] < 2) { cPoints.rocket = 1; } else
        if (cart.localSave.cartElementStates[13] < 2) { cPoints.rocket = 0; };


        // Wheels is only ever set to 11, and only when state 24 is below 2; otherwise it keeps its
        // value.
        if (cart.localSave.cartElementStates[24] < 2) { cPoints.wheels = 11; };

        // Boots scans states 54 down to 46, giving 8 down to 0.
        if (cart.localSave.cartElementStates[54] < 2) { cPoints.boots = 8; } else
        if (cart.localSave.cartElementStates[53] < 2) { cPoints.boots = 7; } else
        if (cart.localSave.cartElementStates[52] < 2) { cPoints.boots = 6; } else
        if (cart.localSave.cartElementStates[51] < 2) { cPoints.boots = 5; } else
        if (cart.localSave.cartElementStates[50] < 2) { cPoints.boots = 4; } else
        if (cart.localSave.cartElementStates[49] < 2) { cPoints.boots = 3; } else
        if (cart.localSave.cartElementStates[48] < 2) { cPoints.boots = 2; } else
        if (cart.localSave.cartElementStates[47] < 2) { cPoints.boots = 1; } else
        if (cart.localSave.cartElementStates[46] < 2) { cPoints.boots = 0; };

    }

}
