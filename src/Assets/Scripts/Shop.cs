/*
 * Drives a shop menu drawn with Unity's immediate-mode GUI. A numeric gameState picks the screen:
 * 0 shows the shop-entry and push buttons, 2 the category list, 3 to 11 the item pages, and 666
 * hides everything. Each item button forwards a selection number to Save and then rebuilds button
 * images from Save's element states. Update keeps the previous screen in oldGameState and advances
 * one shared interpolateTimer. It copies rows of easing tables built in Start into
 * offsetButtonsArr, which OnGUI reads so the old screen slides away while the new one slides in.
 * Collaborators are found by name in Awake and driven mostly through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class Shop : MonoBehaviour
{
	/// <summary>
	/// When true, the quick-nav button that opens page 9 is drawn with its grey image and does
	/// nothing on click, even if save.cat.cat[6] is non-zero.
	/// </summary>
	public bool disableRamps;
	/// <summary>
	/// UpdateBackButton sets its active flag every frame, so it is true only while gameState is 2;
	/// setting it elsewhere is overwritten on the next frame.
	/// </summary>
	public UIAnimator backButton;
    /// <summary>
    /// Supplies the BLUE and LEGENDARY flags read in OnGUI. When a flag is false, the items it
    /// gates are drawn with style 6 or 9 and call BlueAccess or LegendaryAccess with the page
    /// number instead of AttemptSelect.
    /// </summary>
    MetaConfig meta;
	/// <summary>
	/// Indexes into gtex for the nine quick-nav category buttons in drawing order, from bv[0] (the
	/// button opening page 8) to bv[8] (the button opening page 11). It needs at least nine
	/// entries, each a valid gtex index.
	/// </summary>
	public int[] bv;
	/// <summary>
	/// Layout helper whose LazyGuiX, LazyGuiY and lazyGuiSize calls place the quick-nav category
	/// buttons. Awake adds a new component and assigns it here, replacing any reference set in the
	/// Inspector.
	/// </summary>
	public ButtonOrder BO;
	/// <summary>
	/// Image pairs for the category buttons: main is shown when the category's save.cat.cat value
	/// is non-zero, grey when it is zero.
	/// </summary>
	public GreyedOutTexture[] gtex;
	/// <summary>
	/// Drawn as a full-height strip on the left edge in OnGUI. It slides left by
	/// backOnoff.timerMutatedInversed strip widths.
	/// </summary>
	public Texture2D exitTexturere;
	/// <summary>
	/// Ticked once per frame in Update and switched on only while gameState is above 2, so its
	/// timerMutatedInversed value drives the exit strip's slide.
	/// </summary>
	public OnOffCounter backOnoff;
	/// <summary>
	/// Seconds since the blink flag last flipped; reset to zero at each flip.
	/// </summary>
	public float migTimer;
	/// <summary>
	/// mig2 is the blink flag. It flips every half second while the buy panel is closed and is held
	/// false while the panel is open. Category buttons with value 1 show their image only while it
	/// is true, and the timed-lock images in ChangeButtonTexture only while it is false, so the two
	/// blink in opposite halves. mig is true during even half-seconds of real time.
	/// </summary>
	public bool mig2, mig;
	
	

    /// <summary>
    /// Setting this in the Inspector makes the next OnGUI call rebuild all button images once and
    /// clear the flag again.
    /// </summary>
    public bool debug;
    /// <summary>
    /// While true, ExitShopButton, the return-to-list branch of ExitCategoryButton and the
    /// quick-nav buttons change no state. Closing the buy panel and the item buttons still work.
    /// </summary>
    public bool freeze;

    public GameObject polaroidPhoto;
    public GameObject polaroidPhotoSkin;


    /// <summary>
    /// Image for the large transparent exit areas drawn with emptyGuiStyle in state 2 and on pages
    /// 3 to 11.
    /// </summary>
    public Texture2D arrow;
    /// <summary>
    /// Button images indexed by slot rather than by element number. UpdateButtonStates rewrites
    /// most slots from the atlas and OnGUI only draws them. Slot 99 is the rocket button, 0 and 1
    /// the entry and push buttons. The array must reach index 111.
    /// </summary>
    public Texture2D[] bttnTxt;
    /// <summary>
    /// Style for the rocket, entry, push and quick-nav buttons. Start copies its border onto every
    /// shopGuiStyles entry.
    /// </summary>
    public GUIStyle testGuiStyle;
    /// <summary>
    /// Item button styles picked by value: cartElementMirror entries index this array directly.
    /// Index 0 serves gated items whose flag is set, 6 those blocked by BLUE and 9 those blocked by
    /// LEGENDARY.
    /// </summary>
    public GUIStyle[] shopGuiStyles;
    public GUIStyle emptyGuiStyle;

    /// <summary>
    /// Receives the screen-change messages (GameStateSet, EnterShop, EnterShopN, menuVisTrue,
    /// PushCart2, CamInterpolationEvent) through SendMessage. SendMessage is called without
    /// options, so each message needs a receiver on one of this object's components or Unity
    /// reports an error.
    /// </summary>
    public GameObject heroCart;

    /// <summary>
    /// Screen selector read throughout this class. The values used here are 0, 2, 3 to 11 and 666.
    /// Only 0 to 11 may index offsetButtonsArr, so every place that writes the current slot skips
    /// 666.
    /// </summary>
    public int gameState;
    /// <summary>
    /// Progress of the current screen transition, from 0 to just past 1. It also gates clicks: the
    /// entry and quick-nav buttons act only when it is 0 or above timerToleranceClick.
    /// </summary>
    public float interpolateTimer;
    public float interpolateTimerRocket;
    public bool interpolateTimerRocketOn;
    /// <summary>
    /// Extra rocket button shift. The x expression subtracts hideRocketOffset * W * -0.2, so each
    /// unit moves the button right by a fifth of the screen width.
    /// </summary>
    public float hideRocketOffset;
    public bool interpolateTimerOn;
    /// <summary>
    /// Row of the easing tables used this frame: interpolateTimer clamped to 0..0.99 and multiplied
    /// by 100, giving 0 to 99.
    /// </summary>
    public int ii;
    float iii;

    /// <summary>
    /// Last gameState seen by Update. When gameState differs from it, its value moves into
    /// oldGameState. This is what keeps the previous screen drawn while it slides out.
    /// </summary>
    int oldGameStateChecker;
    /// <summary>
    /// Previous screen, drawn alongside the current one. Setting it to -1 matches no drawing branch
    /// and stops that. HideShop also stores the current state here for ShowShop to restore.
    /// </summary>
    public int oldGameState;

    /// <summary>
    /// 0 draws the rocket button and GameStateRocketVis sets -1 to hide it. The checker pair below
    /// tracks its previous value the same way gameState is tracked.
    /// </summary>
    public int gameStateRocket;
    int oldGameStateCheckerRocket;
    public int oldGameStateRocket;

    /// <summary>
    /// x is the rocket slide progress from 0 to 1. y is the offset factor OnGUI reads: it falls
    /// from 1 to 0 while the rocket slides in and rises from 0 while it slides out.
    /// </summary>
    public Vector4 rocketVector;

    /// <summary>
    /// Request flags set by HideShop and ShowShop and consumed at the end of the next Update. State
    /// therefore changes inside Update rather than inside the caller.
    /// </summary>
    public bool fadeOutAndShutUp;
	public bool fadeInAndShutUp;

	/// <summary>
	/// Entry 0 is the normal transition speed, set in Start and by ShowShop. Entry 1 is the speed
	/// used while hiding. The array needs at least two entries.
	/// </summary>
	public float[] interpolationSpeedArr;

	/// <summary>
	/// Its buyIson and afterLeaveShopGuiTimer decide whether Escape or the left exit area closes
	/// only the buy panel or the whole page.
	/// </summary>
	public ShopBuyingGui guiBuying;
    public AtlasButtons atl;
    public Database data;
    public Save save;
    public CartBehav cBeh;
	AdditionalInfoManager aim;

	/// <summary>
	/// Looks up collaborators by GameObject name before any Start runs. GameObject.Find skips
	/// inactive objects and returns null when nothing matches, and the GetComponent call on that
	/// null then throws. Each named object must therefore exist and be active in the scene when
	/// this component wakes.
	/// </summary>
	private void Awake()
	{
		// A new ButtonOrder is added on every Awake, so BO always refers to a component created
		// here on the same GameObject.
		BO = gameObject.AddComponent<ButtonOrder>();
		guiBuying = GameObject.Find("ShopGui").GetComponent<ShopBuyingGui>();
		atl = GameObject.Find("AtlasButtons").GetComponent<AtlasButtons>();
		data = GameObject.Find("ScriptCartElementDatabase").GetComponent<Database>();
		save = GameObject.Find("Save").GetComponent<Save>();
		cBeh = GameObject.Find("CartContainer").GetComponent<CartBehav>();
		aim = GameObject.Find("AdditionalInfoManager").GetComponent<AdditionalInfoManager>();
        meta = GameObject.Find("MetaConfig").GetComponent<MetaConfig>();
    }

	void Start ()
    {
      
        // The skin photo's renderer starts disabled.
        polaroidPhotoSkin.GetComponent<Renderer>().enabled = false;

        // Transitions run at the normal speed until HideShop switches to entry 1.
        interpolationSpeed = interpolationSpeedArr[0];

        // Every item style gets the test style's border, so all button images are sliced the same
        // way.
        for (int iss = 0; iss < shopGuiStyles.Length; iss++)
        {
            shopGuiStyles[iss].border = testGuiStyle.border;
        }

        //generate ally button interpolations
        for (int i = 0; i < 100; i++)
        {
            // t runs from 0 to 0.99 in steps of 0.01. Three lagged copies trail it by one, two and
            // three buttonFadeTimeOffset, so the y, z and w channels of each row start later than
            // x. With the default 0.01, tttt stays 0 up to i = 3.
            float t = i;
            t /= 100;

            // tPlus runs from -1 at i = 0 to -0.01 at i = 99. Its lagged copies are clamped to
            // -1..0, so for the first rows they sit at -1 instead of going below it.
            float tPlus = t - 1;
            float tt = t - buttonFadeTimeOffset;
            float ttt = t - buttonFadeTimeOffset * 2;
            float tttt = t - buttonFadeTimeOffset * 3;

            float tPlus1 = tPlus - buttonFadeTimeOffset;
            float tPlus2 = tPlus - buttonFadeTimeOffset * 2;
            float tPlus3 = tPlus - buttonFadeTimeOffset * 3;

            ////CLAMPING
            tt = Mathf.Clamp(tt, 0f, 1f);
            // Clamping keeps the lagged fade-out inputs at 0 until their delay has passed, so a
            // delayed channel cannot start negative.
            ttt = Mathf.Clamp(ttt, 0f, 1f);
            tttt = Mathf.Clamp(tttt, 0f, 1f);

            tPlus1 = Mathf.Clamp(tPlus1, -1, 0f);
            tPlus2 = Mathf.Clamp(tPlus2, -1, 0f);
            tPlus3 = Mathf.Clamp(tPlus3, -1, 0f);

            ////POWERS
            double x1 = Mathf.Pow(t, 3.0f);
            // Fade-out channels use rising powers 3, 5, 7 and 9, so each later channel also starts
            // more slowly. Example at i = 50: x1 = 0.5^3 = 0.125 and x2 = 0.49^5 ≈ 0.028.
            double x2 = Mathf.Pow(tt, 5.0f);
            double x3 = Mathf.Pow(ttt, 7.0f);
            double x4 = Mathf.Pow(tttt, 9.0f);

            // Odd powers of a negative base stay negative, so negating them gives fade-in values
            // that fall from 1 at i = 0 toward 0 at i = 99. Example at i = 50: x1Plus = -(-0.5)^9
            // ≈ 0.002, while x4Plus = -(-0.53)^3 ≈ 0.149, so the w channel settles last.
            double x1Plus = -Mathf.Pow(tPlus, 9.0f);
            double x2Plus = -Mathf.Pow(tPlus1, 7.0f);
            double x3Plus = -Mathf.Pow(tPlus2, 5.0f);
            double x4Plus = -Mathf.Pow(tPlus3, 3.0f);

            //SPECIAL CONDITIONS
            if (i < 16)
            {
                // The first fade-out channel holds at 0 for rows 0 to 15, so a leaving screen's x
                // channel starts moving only after about 16% of the transition.
                x1 = 0;
            }
            if(i > 84)
            {
                // The first fade-in channel is forced to exactly 0 for rows 85 to 99, so an
                // arriving button on that channel reaches its home position before the timer ends.
                x1Plus = 0;
            }

             // Each row stores one value per stagger channel. GetOffsetX and the hand-laid pages
             // pick a channel per button, so different columns or rows follow different curves.
             InterpolationArrayFadeOut[i] = new Vector4((float)x1, (float)x2, (float)x3, (float)x4);
             InterpolationArrayFadeIn[i] = new Vector4((float)x1Plus, (float)x2Plus, (float)x3Plus, (float)x4Plus);
             InterpolationArrayFadeOutOpposite[i] = new Vector4((float)-x1, (float)-x2, (float)-x3, (float)-x4);
            
        }

        // Every slot starts fully offset at 1, and the next line puts slot 0 at home.
        for (int i = 0; i < offsetButtonsArr.Length; i++)
        {
            offsetButtonsArr[i] = new Vector4(1f, 1f, 1f, 1f);
        }

        //start hack
        offsetButtonsArr[0] = new Vector4(0f, 0f, 0f, 0f);

        // Row 99 is replaced by 10 in every channel. When a transition reaches its last row,
        // leaving buttons jump to ten times the full offset. GetOffsetX turns that into two screen
        // widths with the default maxOffestInScreenX of 0.1.
        InterpolationArrayFadeOut[99] = new Vector4(10, 10, 10, 10);

    }

    [ContextMenu("ExitShopButton")]
    public void ExitShopButton()
    {
        // Acts only from state 2. Escape and the central RepeatButton both route here, so a held
        // press repeats harmlessly once the state has changed.
        if (gameState == 2)
        {
            // The 0.8 s input freeze on the cart is set even when freeze blocks the rest of the
            // exit, so a blocked press still pauses cart input.
            cBeh.freezeInputTimer = 0.8f;
            if (!freeze)
            {
                gameState = 0;
                // heroCart is told 666 rather than the new state 0; menuVisTrue(true) then shows
                // its menu again.
                heroCart.SendMessage("GameStateSet", 666);
                heroCart.SendMessage("menuVisTrue", true);
                interpolateTimerOn = true;
                GameObject.Find("SignMain").SendMessage("FadeIn");
				guiBuying.ison = false;
				// Runs only on an exit that freeze did not block, after guiBuying has been closed.
				save.SendCartArrToDatabaseForProcessing();
            }
        }
    }

    /// <summary>
    /// Steps back one level. With the buy panel open it only closes the panel; otherwise it returns
    /// to the category list. Both branches need guiBuying.afterLeaveShopGuiTimer above 0.7 and
    /// reset it to 0. This debounces the RepeatButton and Escape callers, which can fire many times
    /// during one press.
    /// </summary>
    public void ExitCategoryButton()
    {
        //buy is on, under shop
        if (guiBuying.buyIson && guiBuying.afterLeaveShopGuiTimer > 0.7f)
        {
            guiBuying.afterLeaveShopGuiTimer = 0f;
            guiBuying.buyIson = false;
        }
        //buy is off; under shop; shop is on 
        else if (!freeze && guiBuying.afterLeaveShopGuiTimer > 0.7f)
        {
            guiBuying.afterLeaveShopGuiTimer = 0f;
            // gameState jumps straight to 2. The next Update records the page as oldGameState, so
            // its buttons slide out while the list slides in.
            gameState = 2;
            heroCart.SendMessage("GameStateSet", gameState);
            interpolateTimerOn = true;
            heroCart.SendMessage("EnterShop");
            guiBuying.buyIson = false;
            guiBuying.PlayLeaveFOTO();

        }
    }

    
    public void UpdateBackButton()
    {
        // Driven from Update every frame, so the back button follows state 2 with no separate
        // enable call.
        if (gameState == 2)
            backButton.active = true;
        else
            backButton.active = false;

    }
    public void UpdateAdWindow()
    {
        
        // Called every frame: the ad multiplier shower is active only in state 0. GetComponent
        // runs on each call, so AdDisplayManager.instance must carry an AdWatcherMultiplier.
        if (gameState == 0)
        {
            AdDisplayManager.instance.GetComponent<AdWatcherMultiplier>().SetActiveShower(true);
        } else
        {
            AdDisplayManager.instance.GetComponent<AdWatcherMultiplier>().SetActiveShower(false);
        }
    }
    /// <summary>
    /// Per-frame order: UI flags from the current state, Escape handling, the blink tick,
    /// previous-state bookkeeping, finishing or advancing the transition, the rocket slide, and
    /// last the hide and show requests. Because requests come last, their effect on the button
    /// offsets starts on the next frame.
    /// </summary>
    void Update()
	{
        UpdateAdWindow();


        UpdateBackButton();
		//if Shop is in fix the timer
		if (gameState == 2)
		{
			// aim.InShop and the first UI batch entry follow state 2 only, so they switch off
			// again inside the item pages.
			aim.InShop = true;
            GameManager.instance.uiManager.UIBatchEntries[0].enabled = true;
        }
        else {
            aim.InShop = false;
            GameManager.instance.uiManager.UIBatchEntries[0].enabled = false;
        }

		//when we leave shop shut up false
		if (oldGameState == 2 && aim.refilReminder)
		{
			// The refill reminder is cleared on every frame where the previous screen is the
			// category list. That holds from the first change away from state 2 until oldGameState
			// changes again.
			aim.refilReminder = false;
		}

        if (gameState == 2)
        {
            // Category values are recomputed every frame while the list is shown, so the quick-nav
            // images and greying follow Save without an explicit refresh.
            save.UpdateCategoryAll();
        }

		backOnoff.Update();

		// The strip counter is on for every state above 2, which includes the item pages and 666.
		if (gameState > 2)
			backOnoff.On = true;
		else
			backOnoff.On = false;

		// Escape uses the same exits as the on-screen areas: state 2 closes the shop, and states 3
		// to 13 step back one level. States 0 and 666 ignore it.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (gameState == 2)
			{
				ExitShopButton();
			}
			else if (gameState > 2 && gameState <= 13)
			{
				ExitCategoryButton();
			}
		}

		// Blink tick. While the buy panel is closed, mig2 flips each time migTimer passes 0.5 s
		// and the button images are rebuilt. The first branch resets migTimer, so the second
		// cannot fire in the same frame. While the panel is open, mig2 is held false and the
		// images are rebuilt every frame.
		migTimer += Time.deltaTime;
		if (!guiBuying.buyIson)
		{
			if (migTimer > 0.5f && !mig2)
			{
				migTimer = 0f;
				mig2 = true;
				UpdateButtonStates();
			}
			if (migTimer > 0.5f && mig2)
			{
				migTimer = 0f;
				mig2 = false;
				UpdateButtonStates();
			}
		}
		else
		{
			mig2 = false;
			UpdateButtonStates();
		}

		// mig comes from real time rather than migTimer. (int)(t * 2) counts half-seconds: at t =
		// 1.3 it is 2, which is even, so mig is true; at t = 1.6 it is 3 and mig is false.
		if (((int)(Time.realtimeSinceStartup * 2.0f) % 2) == 0)
		{
			mig = true;
		}
		else
		{
			mig = false;
		}

        // When gameState changes, the value seen before becomes oldGameState. Example: going from
        // 2 to 5 leaves oldGameState = 2 and the checker at 5, so OnGUI draws both the list and
        // page 5 during the slide.
        if (gameState != oldGameStateChecker)
        {
            oldGameState = oldGameStateChecker;
            oldGameStateChecker = gameState;
        }

        // Same bookkeeping for the rocket state.
        if (gameStateRocket != oldGameStateCheckerRocket)
        {
            oldGameStateRocket = oldGameStateCheckerRocket;
            oldGameStateCheckerRocket = gameStateRocket;
        }

        // The transition has finished, because the timer passed 1 on an earlier frame's increment.
        // Every slot is parked at 10, off screen, and only the current state's slot returns to 0,
        // its home position. With gameState 666 nothing is brought back.
        if (interpolateTimer > 1)
        {
            interpolateTimer = 0;
            interpolateTimerOn = false;

            for (int i = 0; i < offsetButtonsArr.Length; i++)
            {
                offsetButtonsArr[i] = new Vector4(10f, 10f, 10f, 10f);
            }
            if (gameState != 666)
            {
                offsetButtonsArr[gameState] = new Vector4(0, 0, 0, 0);
            }

            // After leaving the shop for state 0, oldGameState is cleared to -1 so the category
            // list and the exit strip stop being drawn.
            if (gameState == 0 && oldGameState == 2)
            {
                oldGameState = -1;
            }

        }


        if(interpolateTimerRocket > 1)
        {
            interpolateTimerRocket = 0;
            interpolateTimerRocketOn = false;
            offsetButtonsArr[99] = new Vector4(10f, 10f, 10f, 10f);
        }

        // During a transition the timer grows by interpolationSpeed per second, so at a speed of 2
        // it passes 1 after about half a second. Every slot first takes the fade-out row, then the
        // current state's slot is overwritten with the fade-in row; swapping these writes would
        // send the arriving page away. Slots of pages not being drawn also get these values, but
        // they stay invisible because OnGUI draws only the current and previous pages.
        if (interpolateTimerOn)
        {
            interpolateTimer += interpolationSpeed * Time.deltaTime;
            // Example: a timer of 0.456 gives row 45, and any value from 0.99 up gives row 99, the
            // row Start set to 10.
            ii = (int)(Mathf.Clamp(interpolateTimer, 0, 0.99f) * 100);

            for (int i = 0; i < offsetButtonsArr.Length; i++)
            {
                offsetButtonsArr[i] = InterpolationArrayFadeOut[ii];
            }
            if(gameState != 666)
            {
                offsetButtonsArr[gameState] = InterpolationArrayFadeIn[ii];
            }

        }

        // The rocket slide runs independently of screen transitions at rocketTimerSpeed, about 1.1
        // s with the default 0.9. While on, y follows fade-in channel x from 1 down to 0 and the
        // button arrives. While off, y follows fade-out channel x upward and reaches 10 at row 99,
        // pushing the button far to the right.
        if (rocketOn && rocketVector.x < 1)
        {
            rocketVector.x += Time.deltaTime * rocketTimerSpeed;
            int rocketIndex = (int)(Mathf.Clamp(rocketVector.x, 0, 0.99f) * 100);
            rocketVector.y = InterpolationArrayFadeIn[rocketIndex].x;
        }
        if (!rocketOn && rocketVector.x < 1)
        {
            rocketVector.x += Time.deltaTime * rocketTimerSpeed;
            int rocketIndex = (int)(Mathf.Clamp(rocketVector.x, 0, 0.99f) * 100);
            rocketVector.y = InterpolationArrayFadeOut[rocketIndex].x;
        }

        // Hide: the current state is saved in oldGameState and gameState becomes 666, which
        // matches no slot, so all buttons slide out at the entry-1 speed.
        if (fadeOutAndShutUp)
        {
            fadeOutAndShutUp = false;
            
			oldGameState = gameState;
            gameState = 666;
            interpolateTimerOn = true;
            interpolationSpeed = interpolationSpeedArr[1];

        }
        if (fadeInAndShutUp)
        {
            fadeInAndShutUp = false;
            // Show restores whatever oldGameState holds. The bookkeeping above copies the saved
            // state back into oldGameState on the frame after hiding, so the value survives unless
            // gameState changes again before ShowShop runs.
            gameState = oldGameState;
            interpolateTimerOn = true;
            interpolationSpeed = interpolationSpeedArr[0];
        }

    }

    public void HideShop()
    {
        fadeOutAndShutUp = true;
    }

    public void ShowShop()
    {
        fadeInAndShutUp = true;
    }

    public void ResetToShopButton()
    {
        // Both state fields are set directly without starting a transition, so the offsets stay
        // wherever the last transition left them.
        gameState = 0;
        oldGameState = 0;
    }

    /// <summary>
    /// Converts one channel of a slot into pixels: Screen.width * value * maxOffestInScreenX * 2.
    /// With W = 1920 and the default 0.1, a value of 1 gives 384 px, 0.5 gives 192 px, and the
    /// parked value 10 gives 3840 px. stagger 0, 1 and 2 select x, y and z; any other value selects
    /// w.
    /// </summary>
    float GetOffsetX(int state, int stagger)
    {
        if (stagger == 0)
        {
            return Screen.width * (offsetButtonsArr[state].x * maxOffestInScreenX * 2f);
        }
        else if (stagger == 1)
        {
            return Screen.width * (offsetButtonsArr[state].y * maxOffestInScreenX * 2f);
        }
        else if (stagger == 2)
        {
            return Screen.width * (offsetButtonsArr[state].z * maxOffestInScreenX * 2f);
        }
        else
        {
            return Screen.width * (offsetButtonsArr[state].w * maxOffestInScreenX * 2f);
        }


    }


    /// <summary>
    /// Lag between successive easing channels, in table time, where 0.01 is one row. The tables are
    /// built once in Start, so later changes do not affect them.
    /// </summary>
    public float buttonFadeTimeOffset = 0.01f;

    /// <summary>
    /// For each element number, the shopGuiStyles index used by that item's button.
    /// CartElementMirrorPopulate replaces the whole array. OnGUI reads entries up to 94, and entry
    /// 0 for all the page 10 buttons.
    /// </summary>
    public int[] cartElementMirror = new int[200];
    /// <summary>
    /// Easing tables of 100 rows each, filled in Start and indexed by ii or by the rocket index,
    /// both at most 99.
    /// </summary>
    public Vector4[] InterpolationArrayFadeIn = new Vector4[100];
    public Vector4[] InterpolationArrayFadeOut = new Vector4[100];
    public Vector4[] InterpolationArrayFadeOutOpposite = new Vector4[100];

    /// <summary>
    /// Largest horizontal slide as a fraction of screen width; every use doubles it.
    /// </summary>
    public float maxOffestInScreenX = 0.1f;
    public float maxOffsetInScreenY = 0.13f;

    /// <summary>
    /// Grid shaping for the position and size helpers. The gap is a screen fraction added to each
    /// position and subtracted twice from each size; the stretch then scales both, including the
    /// gap.
    /// </summary>
    public Vector2 buttonStrech = new Vector2(1f, 1f);
    public Vector2 buttonGap = new Vector2(0.01f, 0.01f);
    public bool rocketOn = true;

    public float interpolationSpeed = 2f;
    public float rocketTimerSpeed = 0.9f;
    public float rocketButtonMaxOffset = 0.2f;
    /// <summary>
    /// The entry and quick-nav buttons ignore clicks until a running transition passes this
    /// fraction of its progress.
    /// </summary>
    public float timerToleranceClick = 0.7f;
    /// <summary>
    /// Per-page scale for pages 5 to 8. It is applied once to positions and squared for sizes, so a
    /// scale of 0.9 makes buttons 0.81 times as large. All entries start at 0, so the entries in
    /// use need Inspector values or those buttons have zero size.
    /// </summary>
    public float[] buttonTotalScale = new float[20];
    /// <summary>
    /// Page shift. Entries 5 to 8 are multiplied by Screen.height on both axes by the hand-laid
    /// pages, while entry 19 is added in raw pixels by the grid helpers.
    /// </summary>
    public Vector2[] butonTotalOffset = new Vector2[20];
    /// <summary>
    /// Current slide value per screen slot, one channel per stagger. The slot index equals
    /// gameState (0 to 11), and Update rewrites the slots on every transition frame.
    /// </summary>
    public Vector4[] offsetButtonsArr = new Vector4[12];

    /// <summary>
    /// Grid position for cells 0 to 23 in a 6-column by 4-row grid. The column is number % 6, and
    /// any number outside 0..23 falls to column 0. Screen.width / 6 is integer division.
    /// </summary>
    float GetXButtonPos(int number)
    {
        float xPos = Screen.width / 6;
        float column = 0;

        if (number == 0)
        {
            column = 0;
        }
        else if (number == 1)
        {
            column = 1;
        }
        else if (number == 2)
        {
            column = 2;
        }
        else if (number == 3)
        {
            column = 3;
        }
        else if (number == 4)
        {
            column = 4;
        }
        else if (number == 5)
        {
            column = 5;
        }

        else if (number == 6)
        {
            column = 0;
        }
        else if (number == 7)
        {
            column = 1;
        }
        else if (number == 8)
        {
            column = 2;
        }
        else if (number == 9)
        {
            column = 3;
        }
        else if (number == 10)
        {
            column = 4;
        }
        else if (number == 11)
        {
            column = 5;
        }

        else if (number == 12)
        {
            column = 0;
        }
        else if (number == 13)
        {
            column = 1;
        }
        else if (number == 14)
        {
            column = 2;
        }
        else if (number == 15)
        {
            column = 3;
        }
        else if (number == 16)
        {
            column = 4;
        }
        else if (number == 17)
        {
            column = 5;
        }

        else if (number == 18)
        {
            column = 0;
        }
        else if (number == 19)
        {
            column = 1;
        }
        else if (number == 20)
        {
            column = 2;
        }
        else if (number == 21)
        {
            column = 3;
        }
        else if (number == 22)
        {
            column = 4;
        }
        else if (number == 23)
        {
            column = 5;
        }

        // Example: W = 1920, cell 20 is column 2, so 320 * 2 = 640, plus a gap of 19.2 gives
        // 659.2, times a stretch of 1, plus butonTotalOffset[19].x.
        xPos *= column;

        xPos += buttonGap.x * Screen.width;
        xPos *= buttonStrech.x;
        xPos += butonTotalOffset[19].x;
        return xPos;
    }
    /// <summary>
    /// The row is number / 6 for cells 0 to 23 and 0 otherwise. Screen.height / 4 is integer
    /// division.
    /// </summary>
    float GetYButtonPos(int number)
    {
        float yPos = Screen.height / 4;
        float row = 0;
        if (number == 0)
        {
            row = 0;
        }
        else if (number == 1)
        {
            row = 0;
        }
        else if (number == 2)
        {
            row = 0;
        }
        else if (number == 3)
        {
            row = 0;
        }
        else if (number == 4)
        {
            row = 0;
        }
        else if (number == 5)
        {
            row = 0;
        }

        else if (number == 6)
        {
            row = 1;
        }
        else if (number == 7)
        {
            row = 1;
        }
        else if (number == 8)
        {
            row = 1;
        }
        else if (number == 9)
        {
            row = 1;
        }
        else if (number == 10)
        {
            row = 1;
        }
        else if (number == 11)
        {
            row = 1;
        }

        else if (number == 12)
        {
            row = 2;
        }
        else if (number == 13)
        {
            row = 2;
        }
        else if (number == 14)
        {
            row = 2;
        }
        else if (number == 15)
        {
            row = 2;
        }
        else if (number == 16)
        {
            row = 2;
        }
        else if (number == 17)
        {
            row = 2;
        }

        else if (number == 18)
        {
            row = 3;
        }
        else if (number == 19)
        {
            row = 3;
        }
        else if (number == 20)
        {
            row = 3;
        }
        else if (number == 21)
        {
            row = 3;
        }
        else if (number == 22)
        {
            row = 3;
        }
        else if (number == 23)
        {
            row = 3;
        }

        // Example: H = 1080, cell 20 is row 3, so 270 * 3 = 810, plus a gap of 10.8 gives 820.8,
        // before the stretch and butonTotalOffset[19].y are applied.
        yPos *= row;

        yPos += buttonGap.y * Screen.height;
        yPos *= buttonStrech.y;
        yPos += butonTotalOffset[19].y;
        return yPos;
    }

    float GetXButtonSize(int number)
    {
        // Cell width minus two gaps, then stretched. The result does not depend on number, so
        // every cell gets the same width. Example: W = 1920 gives 320 - 38.4 = 281.6 px.
        float width = Screen.width / 6;
        width -= buttonGap.x * Screen.width * 2;
        width *= buttonStrech.x;

        return width;
    }

    float GetYButtonSize(int number)
    {
        // Example: H = 1080 gives 270 - 21.6 = 248.4 px, the same for every cell.
        float height = Screen.height / 4;
        height -= buttonGap.y * Screen.height * 2;
        height *= buttonStrech.y;
        return height;
    }


    public void RocketOn()
    {
        // Restarts the slide-in from progress 0, even if the rocket was already on.
        rocketOn = true;
        rocketVector.x = 0;
    }


    public void RocketOff()
    {
        // The slide-out restarts only when the rocket was on, so repeated calls do not replay the
        // animation.
        if (rocketOn)
        {
            rocketOn = false;
            rocketVector.x = 0;
        }
        else
        {
            rocketOn = false;
        }

    }

	public void GameStateRocketVis(bool visible)
	{
		// Only 0 makes OnGUI draw the rocket button.
		if (visible)
			gameStateRocket = 0;
		else
			gameStateRocket = -1;
	}


    public void RocketIgnition()
    {
        // The rocketOn check lets this fire once per arming. A second call in the same frame, from
        // the touch test or another GUI event, finds rocketOn false and does nothing until
        // RocketOn runs again. The button then slides out and CartContainer receives
        // ActivateRocket.
        if (rocketOn)
        {
            rocketOn = false;
            rocketVector.x = 0;
            GameObject.Find("CartContainer").SendMessage("ActivateRocket");
        }
    }


    public void EnterShop()
    {
        // Opens the category list. The slide starts, heroCart is told the new state, Save gets
        // SendCartElementsToScriptContainer, the main sign fades, heroCart's menu is hidden, and
        // guiBuying.ison is set.
        interpolateTimerOn = true;
        gameState = 2;
        heroCart.SendMessage("GameStateSet", gameState);
        heroCart.SendMessage("EnterShop");
        GameObject.Find("Save").SendMessage("SendCartElementsToScriptContainer");
        GameObject.Find("SignMain").SendMessage("Fade");
        heroCart.SendMessage("menuVisTrue", false);
        guiBuying.ison = true;

    }

    void OnGUI()
    {
        // GUI.depth sets where this script's GUI sits among other OnGUI scripts; lower depth
        // values draw on top.
        GUI.depth = 90;
        // OnGUI runs once per GUI event, several times per frame, so every block below is
        // evaluated on each event. Page 10 is drawn first through this call.
        UpdateShopStunts();

        

        // A debug flag set in the Inspector rebuilds the images once and then clears itself.
        if (debug)
        {
            debug = false;
            UpdateButtonStates();
        }

        // The exit strip shows in and around the shop, but only while the cart's gameState is 0
        // and its menu container is not 8.
        if (gameState > 1 || oldGameState > 1)
        {
            if (cBeh.gameState == 0 && cBeh.gameMenu.menuContainerNumber != 8)
            {
                // Screen.width / 11 is integer division, so with W = 1920 the strip is 174 px
                // wide; it slides left by timerMutatedInversed strip widths.
                float x = Screen.width / 11;



                GUI.DrawTexture(new Rect(0f - backOnoff.timerMutatedInversed * x, 0f, x, Screen.height),
                    exitTexturere);
            }
        }

        bool clickerGot = false;

        if (Input.touchCount > 0 || Input.GetKey(KeyCode.Space) || Input.GetMouseButtonDown(0))
        {
            clickerGot = true;
        }

        if (gameStateRocket == 0)
        {
            
            // x is grid cell 20 + y * W * rocketButtonMaxOffset + hideRocketOffset * W * 0.2.
            // Example: W = 1920, y = 0.5 and the default 0.2 add 192 px to the cell position.
            if (GUI.Button(new Rect(GetXButtonPos(20) + rocketVector.y * Screen.width * rocketButtonMaxOffset - hideRocketOffset * Screen.width * -0.2f, GetYButtonPos(20), GetXButtonSize(20), GetYButtonSize(20)), bttnTxt[99]
          , testGuiStyle))
            {

                RocketIgnition();

            }
        
   
            // Touches are also tested by hand, outside GUI.Button. Touch positions start at the
            // bottom left and GUI rects at the top left, so y is flipped before the same rect is
            // tested with strict bounds. The rocketOn guard in RocketIgnition stops a touch that
            // hits both paths from firing twice.
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Vector2 touchPositionFlipped = new Vector2(Input.touches[i].position.x, Screen.height - Input.touches[i].position.y);
                    Vector2 upperLeft = new Vector2(GetXButtonPos(20) + rocketVector.y * Screen.width * rocketButtonMaxOffset - hideRocketOffset * Screen.width * -0.2f, GetYButtonPos(20));

                    if (touchPositionFlipped.x > upperLeft.x && touchPositionFlipped.y > upperLeft.y &&
                        touchPositionFlipped.x < upperLeft.x + GetXButtonSize(20) && touchPositionFlipped.y < upperLeft.y + GetYButtonSize(20))
                    {
                        RocketIgnition();
                    }
                }
            }
          

        }


        //ShopButton
        //Flying
		if (gameState == 0 && GameManager.instance.cartBehav.jumpStage == 0 && save.achievements[38].score > 0f)
		{
			// Reached only in state 0 with the cart's jumpStage at 0 and achievement 38 scored
			// above 0. The entry button sits at a fixed 0.12 W, 0.4 H.
			iii = Screen.height * (0.775f + offsetButtonsArr[0].x * maxOffsetInScreenY);

				if (GUI.Button(new Rect(Screen.width * 0.12f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), bttnTxt[0]
							, testGuiStyle))
				{
					// Clicks during a transition are ignored until it passes timerToleranceClick.
					// A timer of exactly 0 means no transition is running, because Update resets
					// it to 0 when one finishes.
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0 )
					{
						EnterShop();
					}
				}
		}

		// RepeatButton returns true on events while it is held, so PushCart2 is sent repeatedly
		// for as long as the button is pressed.
		if (gameState == 0 && GameManager.instance.cartBehav.jumpStage == 0 && GUI.RepeatButton(new Rect(Screen.width * 0.68f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), bttnTxt[1], testGuiStyle))
        {
                heroCart.SendMessage("PushCart2");
        }
		//QUICK NAV FIXED
		if (gameState == 2 || oldGameState == 2)
		{
			//BG(5)
			if (save.cat.cat[5] != 0)
			{
				// A category value of 1 makes the button blink, with its image shown only while
				// mig2 is true; any other non-zero value shows it steadily. The left column
				// subtracts the list's offset, so it leaves to the left, while the right column
				// adds it and leaves to the right.
				Texture2D categoryTexture = save.cat.cat[5] == 1 ? mig2 ? gtex[bv[0]].main : null : gtex[bv[0]].main;

				if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0 ), BO.LazyGuiY(5, 0), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						if (!freeze)
						{
							// Opens page 8, tells heroCart and sends EnterShop7; Update then
							// records 2 as the previous state.
							interpolateTimerOn = true;
							gameState = 8;
							heroCart.SendMessage("GameStateSet", gameState);
							heroCart.SendMessage("EnterShop7");
						}
					
					}
				}
			}
			else
			{
				// A zero category value shows the grey image; the click is consumed but changes
				// nothing.
				Texture2D categoryTexture = gtex[bv[0]].grey;
				if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0), BO.LazyGuiY(5, 0), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						
					}
				}
			}


            //Fx(2)
            if (save.cat.cat[2] != 0)
            {
                Texture2D categoryTexture = save.cat.cat[2] == 1 ? mig2 ? gtex[bv[1]].main : null : gtex[bv[1]].main;
                if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0), BO.LazyGuiY(5, 1), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
                {
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						if (!freeze)
						{
							interpolateTimerOn = true;
							// Opens page 5 with EnterShop4.
							gameState = 5;
							heroCart.SendMessage("GameStateSet", gameState);
							heroCart.SendMessage("EnterShop4");
						}
					
					}
                }
            }
			else
			{
				Texture2D categoryTexture = gtex[bv[1]].grey;
				if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0), BO.LazyGuiY(5, 1), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						
					}

				}
			}


            //Color(0)
            if (save.cat.cat[0] != 0)
            {
                Texture2D categoryTexture = save.cat.cat[0] == 1 ? mig2 ? gtex[bv[2]].main : null : gtex[bv[2]].main;

				if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0), BO.LazyGuiY(5, 2), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
                {
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						if (!freeze)
						{
							interpolateTimerOn = true;
							// Opens page 3 with EnterShop2.
							gameState = 3;
							heroCart.SendMessage("GameStateSet", gameState);
							heroCart.SendMessage("EnterShop2");
						}
					
					}
                }
            }
			else
			{
				Texture2D categoryTexture = gtex[bv[2]].grey;
				if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0), BO.LazyGuiY(5, 2), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						
					}

				}

			}

            //Extra(1)
            if (save.cat.cat[1] != 0)
            {
                Texture2D categoryTexture = save.cat.cat[1] == 1 ? mig2 ? gtex[bv[3]].main : null : gtex[bv[3]].main;
                if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0), BO.LazyGuiY(5, 3), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
                {
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						if (!freeze)
						{
							interpolateTimerOn = true;
							// Opens page 4 with EnterShop3.
							gameState = 4;
							heroCart.SendMessage("GameStateSet", gameState);
							heroCart.SendMessage("EnterShop3");
						}
					
					}
                }
            }
			else
			{
				Texture2D categoryTexture = gtex[bv[3]].grey;
				if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0), BO.LazyGuiY(5, 3), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						
					}

				}

            }

            //Logo (4)
            if (save.cat.cat[4] != 0)
            {
                Texture2D categoryTexture = save.cat.cat[4] == 1 ? mig2 ? gtex[bv[4]].main : null : gtex[bv[4]].main;
                if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0), BO.LazyGuiY(5, 4), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
                {
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						if (!freeze)
						{
							interpolateTimerOn = true;
							// Opens page 7 with EnterShop6.
							gameState = 7;
							heroCart.SendMessage("GameStateSet", gameState);
							heroCart.SendMessage("EnterShop6");
						}
					
					}
                }
            }
			else
			{
				Texture2D categoryTexture = gtex[bv[4]].grey;
				if (GUI.Button(new Rect(BO.LazyGuiX(7, 0) - GetOffsetX(2, 0), BO.LazyGuiY(5, 4), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						
					}

				}
			}
				

            //PlayIt(3)
            if (save.cat.cat[3] != 0)
            {
                Texture2D categoryTexture = save.cat.cat[3] == 1 ? mig2 ? gtex[bv[5]].main : null : gtex[bv[5]].main;
                // From here on the buttons use the right column, LazyGuiX(7, 6), and add the
                // offset.
                if (GUI.Button(new Rect(BO.LazyGuiX(7, 6) + GetOffsetX(2, 0), BO.LazyGuiY(5, 0), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
                {
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						if (!freeze)
						{
							interpolateTimerOn = true;
							// Opens page 6 with EnterShop5.
							gameState = 6;
							heroCart.SendMessage("GameStateSet", gameState);
							heroCart.SendMessage("EnterShop5");
						}
					
					}
                }
            }
			else
			{
				Texture2D categoryTexture = gtex[bv[5]].grey;
				if (GUI.Button(new Rect(BO.LazyGuiX(7, 6) + GetOffsetX(2, 0), BO.LazyGuiY(5, 0), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						
					}

				}
			}
				

            //Cart(6)
           
            if (save.cat.cat[6] != 0 && !disableRamps)
            {
                // This category also needs disableRamps to be false. Otherwise the grey branch
                // below draws it, even with a non-zero value.
                Texture2D categoryTexture = save.cat.cat[6] == 1 ? mig2 ? gtex[bv[6]].main : null : gtex[bv[6]].main;
                if (GUI.Button(new Rect(BO.LazyGuiX(7, 6) + GetOffsetX(2, 0), BO.LazyGuiY(5, 1), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
                {
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						if (!freeze)
						{
							interpolateTimerOn = true;
							// Opens page 9 with EnterShop8.
							gameState = 9;
							heroCart.SendMessage("GameStateSet", gameState);
							heroCart.SendMessage("EnterShop8");
						}
					
					}
                }
            }
			else
			{
				Texture2D categoryTexture = gtex[bv[6]].grey;
				if (GUI.Button(new Rect(BO.LazyGuiX(7, 6) + GetOffsetX(2, 0), BO.LazyGuiY(5, 1), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						
					}

				}
			}
				

            //Wheel(7)
            if (save.cat.cat[7] != 0)
            {
                Texture2D categoryTexture = save.cat.cat[7] == 1 ? mig2 ? gtex[bv[7]].main : null : gtex[bv[7]].main;
                if (GUI.Button(new Rect(BO.LazyGuiX(7, 6) + GetOffsetX(2, 0), BO.LazyGuiY(5, 2), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
                {
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						if (!freeze)
						{
							interpolateTimerOn = true;
							// Opens page 10 with EnterShop9.
							gameState = 10;
							heroCart.SendMessage("GameStateSet", gameState);
							heroCart.SendMessage("EnterShop9");
						}
					
					}
                }
            }
			else
			{
				Texture2D categoryTexture = gtex[bv[7]].grey;
				if (GUI.Button(new Rect(BO.LazyGuiX(7, 6) + GetOffsetX(2, 0), BO.LazyGuiY(5, 2), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						
					}

				}
			}

            //JumpStats(8)
            if (save.cat.cat[8] != 0)
            {
                Texture2D categoryTexture = save.cat.cat[8] == 1 ? mig2 ? gtex[bv[8]].main : null : gtex[bv[8]].main;
                if (GUI.Button(new Rect(BO.LazyGuiX(7, 6) + GetOffsetX(2, 0), BO.LazyGuiY(5, 3), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
                {
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						if (!freeze)
						{
							interpolateTimerOn = true;
							// Opens page 11 but sends the same EnterShop9 message as page 10.
							gameState = 11;
							heroCart.SendMessage("GameStateSet", gameState);
							heroCart.SendMessage("EnterShop9");
						}
					
					}
                }
            }
			else
			{
				Texture2D categoryTexture = gtex[bv[8]].grey;
				if (GUI.Button(new Rect(BO.LazyGuiX(7, 6) + GetOffsetX(2, 0), BO.LazyGuiY(5, 3), BO.lazyGuiSizeX(7), BO.lazyGuiSizeY(5)), categoryTexture, testGuiStyle))
				{
					if (interpolateTimer > timerToleranceClick || interpolateTimer == 0)
					{
						
					}

				}
            }
        }
        // In state 2 a transparent RepeatButton covers the middle two-thirds of the screen and
        // exits the shop. It is ignored while a transition runs, so the exit cannot start before
        // the list has finished sliding in.
        if (gameState == 2)
        {
			if (GUI.RepeatButton(new Rect(Screen.width * 0.166f, Screen.height * 0f, Screen.width * 0.668f, Screen.height * 0.999f), arrow, emptyGuiStyle))
			{
				if (!interpolateTimerOn)
					ExitShopButton();
			}
        }

		// On every item page a transparent area over the left 45.7% of the screen steps back.
		// Because it is a RepeatButton, ExitCategoryButton's timer check is what stops a held
		// press from stepping back twice.
		if (gameState == 3 || gameState == 4 || gameState == 5 || gameState == 6 || gameState == 7 || gameState == 8 || gameState == 9 || gameState == 10 || gameState == 11)
		{
			if (GUI.RepeatButton(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 0.457f, Screen.height * 0.999f), arrow, emptyGuiStyle))
			{
				if (!interpolateTimerOn)
					ExitCategoryButton();
			}
		}

		//Color
		if (gameState == 3 || oldGameState == 3)
		{
			// Page 3 uses the right half of the grid (cells 3-5, 9-11, 15-17, 21-23) for elements
			// 1 to 12. The offset channel follows the column (x, y, z), so the columns slide with
			// staggered timing. Each style comes from cartElementMirror by element number.
			if (GUI.RepeatButton(new Rect(GetXButtonPos(3) + GetOffsetX(3, 0), GetYButtonPos(3), GetXButtonSize(3), GetYButtonSize(3)), bttnTxt[2]
				, shopGuiStyles[cartElementMirror[1]]))
			{
				if (!interpolateTimerOn)
				{
						// The selection reaches the Save object by message. The images are then
						// rebuilt at once, so the new state shows without waiting for the next
						// blink tick.
						GameObject.Find("Save").SendMessage("AttemptSelect", 1);
					UpdateButtonStates();
				}
					
			}
		}

		if (gameState == 3 || oldGameState == 3)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(4) + GetOffsetX(3, 1), GetYButtonPos(4), GetXButtonSize(4), GetYButtonSize(4)), bttnTxt[3]
				, shopGuiStyles[cartElementMirror[2]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 2);
					UpdateButtonStates();
				}
					
			}
		}

		if (gameState == 3 || oldGameState == 3)
		{
			if (GUI.Button(new Rect(GetXButtonPos(5) + GetOffsetX(3, 2), GetYButtonPos(5), GetXButtonSize(5), GetYButtonSize(5)), bttnTxt[4]
				, shopGuiStyles[cartElementMirror[3]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 3);
					UpdateButtonStates();
				}
					
			}
		}

		if (gameState == 3 || oldGameState == 3)
		{
			if (GUI.Button(new Rect(GetXButtonPos(9) + GetOffsetX(3, 0), GetYButtonPos(9), GetXButtonSize(9), GetYButtonSize(9)), bttnTxt[5]
				, shopGuiStyles[cartElementMirror[4]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 4);
					UpdateButtonStates();
				}
					
			}
		}

		if (gameState == 3 || oldGameState == 3)
		{
			if (GUI.Button(new Rect(GetXButtonPos(10) + GetOffsetX(3, 1), GetYButtonPos(10), GetXButtonSize(10), GetYButtonSize(10)), bttnTxt[6]
				, shopGuiStyles[cartElementMirror[5]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 5);
					UpdateButtonStates();
				}
					
			}
		}

        if (gameState == 3 || oldGameState == 3)
        {
            if (GUI.Button(new Rect(GetXButtonPos(11) + GetOffsetX(3, 2), GetYButtonPos(11), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[7]
                , shopGuiStyles[cartElementMirror[6]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 6);
                    UpdateButtonStates();
                }
					
            }
        }



        if (gameState == 3 || oldGameState == 3)
        {
            // Elements 7 to 11 need meta.BLUE. With it they use the normal style and
            // AttemptSelect; without it, style 6 and BlueAccess with page number 3. The images are
            // rebuilt either way.
            if (GUI.Button(new Rect(GetXButtonPos(15) + GetOffsetX(3, 0), GetYButtonPos(15), GetXButtonSize(15), GetYButtonSize(15)), bttnTxt[8]
                , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 7);
                        }
						else
						{
							save.BlueAccess(3);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 3 || oldGameState == 3)
        {
            if (GUI.Button(new Rect(GetXButtonPos(16) + GetOffsetX(3, 1), GetYButtonPos(16), GetXButtonSize(16), GetYButtonSize(16)), bttnTxt[9]
              , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 8);
                        }
						else
						{
							save.BlueAccess(3);
						}
						UpdateButtonStates();
                    }

            }
        }

		if (gameState == 3 || oldGameState == 3)
		{
			if (GUI.Button(new Rect(GetXButtonPos(17) + GetOffsetX(3, 2), GetYButtonPos(17), GetXButtonSize(17), GetYButtonSize(17)), bttnTxt[10]
			  , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 9);
                        }
						else
						{
							save.BlueAccess(3);
						}
						UpdateButtonStates();
                    }

            }
        }

        //Beta!!!
        if (gameState == 3 || oldGameState == 3)
        {
            if (GUI.Button(new Rect(GetXButtonPos(21) + GetOffsetX(3, 0), GetYButtonPos(21), GetXButtonSize(21), GetYButtonSize(21)), bttnTxt[12]
              , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(10);
                        }
						else
						{
							save.BlueAccess(3);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 3 || oldGameState == 3)
        {
            if (GUI.Button(new Rect(GetXButtonPos(22) + GetOffsetX(3, 1), GetYButtonPos(22), GetXButtonSize(22), GetYButtonSize(22)), bttnTxt[13]
              , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 11);
                        }
						else
						{
							save.BlueAccess(3);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 3 || oldGameState == 3)
        {
            // Element 12 is gated by LEGENDARY instead, using style 9 and LegendaryAccess(3).
            if (GUI.Button(new Rect(GetXButtonPos(23) + GetOffsetX(3, 2), GetYButtonPos(23), GetXButtonSize(23), GetYButtonSize(23)), bttnTxt[21]
              , meta.LEGENDARY ? shopGuiStyles[0] : shopGuiStyles[9]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.LEGENDARY)
                        {
							save.AttemptSelect( 12);
                        }
						else
						{
							save.LegendaryAccess(3);
						}
						UpdateButtonStates();
                    }

            }
        }


        //HomeColor

        if (gameState == 4 || oldGameState == 4)
        {
            // Page 4 repeats the page 3 layout for elements 13 to 24. Elements 18 to 23 need BLUE
            // and 24 needs LEGENDARY, and page number 4 is passed to the access calls.
            if (GUI.Button(new Rect(GetXButtonPos(3) + GetOffsetX(4, 0), GetYButtonPos(3), GetXButtonSize(3), GetYButtonSize(3)), bttnTxt[22]
                , shopGuiStyles[cartElementMirror[13]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 13);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 4 || oldGameState == 4)
        {
            if (GUI.Button(new Rect(GetXButtonPos(4) + GetOffsetX(4, 1), GetYButtonPos(4), GetXButtonSize(4), GetYButtonSize(4)), bttnTxt[23]
                , shopGuiStyles[cartElementMirror[14]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 14);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 4 || oldGameState == 4)
        {
            if (GUI.Button(new Rect(GetXButtonPos(5) + GetOffsetX(4, 2), GetYButtonPos(5), GetXButtonSize(5), GetYButtonSize(5)), bttnTxt[24]
                , shopGuiStyles[cartElementMirror[15]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 15);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 4 || oldGameState == 4)
        {
            if (GUI.Button(new Rect(GetXButtonPos(9) + GetOffsetX(4, 0), GetYButtonPos(9), GetXButtonSize(9), GetYButtonSize(9)), bttnTxt[25]
                , shopGuiStyles[cartElementMirror[16]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 16);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 4 || oldGameState == 4)
        {
            if (GUI.Button(new Rect(GetXButtonPos(10) + GetOffsetX(4, 1), GetYButtonPos(10), GetXButtonSize(10), GetYButtonSize(10)), bttnTxt[26]
                , shopGuiStyles[cartElementMirror[17]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 17);
                    UpdateButtonStates();
                }
					
            }
        }

		if (gameState == 4 || oldGameState == 4)
		{
			if (GUI.Button(new Rect(GetXButtonPos(11) + GetOffsetX(4, 2), GetYButtonPos(11), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[27]
				, meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 18);
                        }
						else
						{
							save.BlueAccess(4);
						}
						UpdateButtonStates();
                    }

            }
        }

		if (gameState == 4 || oldGameState == 4)
		{
			if (GUI.Button(new Rect(GetXButtonPos(15) + GetOffsetX(4, 0), GetYButtonPos(15), GetXButtonSize(15), GetYButtonSize(15)), bttnTxt[28]
				, meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 19);
                        }
						else
						{
							save.BlueAccess(4);
						}
						UpdateButtonStates();
                    }

            }
        }

		if (gameState == 4 || oldGameState == 4)
		{
			if (GUI.Button(new Rect(GetXButtonPos(16) + GetOffsetX(4, 1), GetYButtonPos(16), GetXButtonSize(16), GetYButtonSize(16)), bttnTxt[29]
			  , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(20);
                        }
						else
						{
							save.BlueAccess(4);
						}
						UpdateButtonStates();
                    }

            }
        }

		if (gameState == 4 || oldGameState == 4)
		{
			if (GUI.Button(new Rect(GetXButtonPos(17) + GetOffsetX(4, 2), GetYButtonPos(17), GetXButtonSize(17), GetYButtonSize(17)), bttnTxt[30]
			  , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 21);
                        }
						else
						{
							save.BlueAccess(4);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 4 || oldGameState == 4)
        {
            if (GUI.Button(new Rect(GetXButtonPos(21) + GetOffsetX(4, 0), GetYButtonPos(21), GetXButtonSize(21), GetYButtonSize(21)), bttnTxt[31]
             , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 22);
                        }
						else
						{
							save.BlueAccess(4);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 4 || oldGameState == 4)
        {
            if (GUI.Button(new Rect(GetXButtonPos(22) + GetOffsetX(4, 1), GetYButtonPos(22), GetXButtonSize(22), GetYButtonSize(22)), bttnTxt[32]
                , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 23);
                        }
						else
						{
							save.BlueAccess(4);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 4 || oldGameState == 4)
        {
            if (GUI.Button(new Rect(GetXButtonPos(23) + GetOffsetX(4, 2), GetYButtonPos(23), GetXButtonSize(23), GetYButtonSize(23)), bttnTxt[33]
                , meta.LEGENDARY ? shopGuiStyles[0] : shopGuiStyles[9]))
            {
                    // This button does not rebuild the images after the call; they change at the
                    // next blink tick in Update.
                    if (!interpolateTimerOn)
                    {
                        if (meta.LEGENDARY)
                        {
							save.AttemptSelect(24);
                        }
						else
						{
							save.LegendaryAccess(4);
						} 
                    }

            }
        }




        //Extra

        if (gameState == 5 || oldGameState == 5)
        {
            // Pages 5 to 8 use hand-set screen fractions instead of the grid. x = W * (fraction *
            // scale + channel * maxOffestInScreenX * 2) + H * butonTotalOffset[page].x, and y = H
            // * rowFraction * scale + H * offset.y. The size is 0.134 W by 0.2 H, times scale
            // squared. Example: W = 1920, scale 1, no offsets gives x = 992.6 and width 257.3.
            if (GUI.Button(new Rect(Screen.width * (0.517f *buttonTotalScale[5] + offsetButtonsArr[5].y * maxOffestInScreenX * 2) + Screen.height* butonTotalOffset[5].x, Screen.height * (0.024f*buttonTotalScale[5]) + Screen.height * butonTotalOffset[5].y, Screen.width * 0.134f * buttonTotalScale[5] * buttonTotalScale[5], Screen.height * 0.2f * buttonTotalScale[5] * buttonTotalScale[5]), bttnTxt[34]
              , shopGuiStyles[cartElementMirror[25]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 25);
                    UpdateButtonStates();
                }
					
            }
        }

        // Page 5 rows sit at 0.024, 0.275, 0.525 and 0.776 of the height. Pages 5 and 6 add their
        // offset, so they leave to the right.
        if (gameState == 5 || oldGameState == 5)
        {
            if (GUI.Button(new Rect(Screen.width * (0.683f * buttonTotalScale[5] + offsetButtonsArr[5].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[5].x, Screen.height * (0.024f * buttonTotalScale[5]) + Screen.height * butonTotalOffset[5].y, Screen.width * 0.134f * buttonTotalScale[5] * buttonTotalScale[5], Screen.height * 0.2f * buttonTotalScale[5] * buttonTotalScale[5]), bttnTxt[35]
            , shopGuiStyles[cartElementMirror[26]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 26);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 5 || oldGameState == 5)
        {
            if (GUI.Button(new Rect(Screen.width * (0.85f * buttonTotalScale[5] + offsetButtonsArr[5].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[5].x, Screen.height * (0.024f * buttonTotalScale[5]) + Screen.height * butonTotalOffset[5].y, Screen.width * 0.134f * buttonTotalScale[5] * buttonTotalScale[5], Screen.height * 0.2f * buttonTotalScale[5] * buttonTotalScale[5]), bttnTxt[36]
              , shopGuiStyles[cartElementMirror[27]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 27);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 5 || oldGameState == 5)
        {
            if (GUI.Button(new Rect(Screen.width * (0.6f * buttonTotalScale[5] + offsetButtonsArr[5].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[5].x, Screen.height * (0.275f * buttonTotalScale[5]) + Screen.height * butonTotalOffset[5].y, Screen.width * 0.134f * buttonTotalScale[5] * buttonTotalScale[5], Screen.height * 0.2f * buttonTotalScale[5] * buttonTotalScale[5]), bttnTxt[37]
            , shopGuiStyles[cartElementMirror[28]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 28);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 5 || oldGameState == 5)
        {
            // Elements 29 to 32 need BLUE, with page number 5 passed to BlueAccess.
            if (GUI.Button(new Rect(Screen.width * (0.767f * buttonTotalScale[5] + offsetButtonsArr[5].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[5].x, Screen.height * (0.275f * buttonTotalScale[5]) + Screen.height * butonTotalOffset[5].y, Screen.width * 0.134f * buttonTotalScale[5] * buttonTotalScale[5], Screen.height * 0.2f * buttonTotalScale[5] * buttonTotalScale[5]), bttnTxt[38]
              , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(29);
                        }
						else
						{
							save.BlueAccess(5);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 5 || oldGameState == 5)
        {
            if (GUI.Button(new Rect(Screen.width * (0.516f * buttonTotalScale[5] + offsetButtonsArr[5].y * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[5].x, Screen.height * (0.525f * buttonTotalScale[5]) + Screen.height * butonTotalOffset[5].y, Screen.width * 0.134f * buttonTotalScale[5] * buttonTotalScale[5], Screen.height * 0.2f * buttonTotalScale[5] * buttonTotalScale[5]), bttnTxt[39]
              , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 30);
                        }
						else
						{
							save.BlueAccess(5);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 5 || oldGameState == 5)
        {
            if (GUI.Button(new Rect(Screen.width * (0.683f * buttonTotalScale[5] + offsetButtonsArr[5].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[5].x, Screen.height * (0.525f * buttonTotalScale[5]) + Screen.height * butonTotalOffset[5].y, Screen.width * 0.134f * buttonTotalScale[5] * buttonTotalScale[5], Screen.height * 0.2f * buttonTotalScale[5] * buttonTotalScale[5]), bttnTxt[40]
             , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 31);
                        }
						else
						{
							save.BlueAccess(5);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 5 || oldGameState == 5)
        {
            if (GUI.Button(new Rect(Screen.width * (0.85f * buttonTotalScale[5] + offsetButtonsArr[5].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[5].x, Screen.height * (0.525f * buttonTotalScale[5]) + Screen.height * butonTotalOffset[5].y, Screen.width * 0.134f * buttonTotalScale[5] * buttonTotalScale[5], Screen.height * 0.2f * buttonTotalScale[5] * buttonTotalScale[5]), bttnTxt[41]
               , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 32);
                        }
						else
						{
							save.BlueAccess(5);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 5 || oldGameState == 5)
        {
            // This x fraction is 0.600 + 0.0835 * scale, so only part of it scales; at scale 1 the
            // button lands at 0.6835 W. Element 33 is gated by LEGENDARY.
            if (GUI.Button(new Rect(Screen.width * (0.600f + 0.0835f * buttonTotalScale[5] + offsetButtonsArr[5].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[5].x, Screen.height * (0.776f * buttonTotalScale[5]) + Screen.height * butonTotalOffset[5].y, Screen.width * 0.134f * buttonTotalScale[5] * buttonTotalScale[5], Screen.height * 0.2f * buttonTotalScale[5] * buttonTotalScale[5]), bttnTxt[42]
             , meta.LEGENDARY ? shopGuiStyles[0] : shopGuiStyles[9]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.LEGENDARY)
                        {
							save.AttemptSelect( 33);
                        }
						else
						{
							save.LegendaryAccess(5);
						}
                    }
            }
        }



        //Background

        if (gameState == 6 || oldGameState == 6)
		{
			// Page 6 holds elements 34 to 39. Elements 36 to 38 need BLUE and 39 needs LEGENDARY,
			// with page number 6.
			if (GUI.Button(new Rect(Screen.width * (0.683f * buttonTotalScale[6] + offsetButtonsArr[6].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[6].x, Screen.height * (0.024f * buttonTotalScale[6]) + Screen.height * butonTotalOffset[6].y, Screen.width * 0.134f * buttonTotalScale[6] * buttonTotalScale[6], Screen.height * 0.2f * buttonTotalScale[6] * buttonTotalScale[6]), bttnTxt[43]
				, shopGuiStyles[cartElementMirror[34]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 34);
					UpdateButtonStates();
				}
					
			}
		}

        if (gameState == 6 || oldGameState == 6)
        {
            if (GUI.Button(new Rect(Screen.width * (0.85f * buttonTotalScale[6] + offsetButtonsArr[6].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[6].x, Screen.height * (0.024f * buttonTotalScale[6]) + Screen.height * butonTotalOffset[6].y, Screen.width * 0.134f * buttonTotalScale[6] * buttonTotalScale[6], Screen.height * 0.2f * buttonTotalScale[6] * buttonTotalScale[6]), bttnTxt[44]
              , shopGuiStyles[cartElementMirror[35]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 35);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 6 || oldGameState == 6)
        {
            if (GUI.Button(new Rect(Screen.width * (0.767f * buttonTotalScale[6] + offsetButtonsArr[6].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[6].x, Screen.height * (0.275f * buttonTotalScale[6]) + Screen.height * butonTotalOffset[6].y, Screen.width * 0.134f * buttonTotalScale[6] * buttonTotalScale[6], Screen.height * 0.2f * buttonTotalScale[6] * buttonTotalScale[6]), bttnTxt[45]
              , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 36);
                        }
						else
						{
							save.BlueAccess(6);
						}
						UpdateButtonStates();
                    }
				
			}
		}

        if (gameState == 6 || oldGameState == 6)
        {
            if (GUI.Button(new Rect(Screen.width * (0.683f * buttonTotalScale[6] + offsetButtonsArr[6].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[6].x, Screen.height * (0.525f * buttonTotalScale[6]) + Screen.height * butonTotalOffset[6].y, Screen.width * 0.134f * buttonTotalScale[6] * buttonTotalScale[6], Screen.height * 0.2f * buttonTotalScale[6] * buttonTotalScale[6]), bttnTxt[46]
             , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 37);
                        }
						else
						{
							save.BlueAccess(6);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 6 || oldGameState == 6)
        {
            if (GUI.Button(new Rect(Screen.width * (0.85f * buttonTotalScale[6] + offsetButtonsArr[6].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[6].x, Screen.height * (0.525f * buttonTotalScale[6]) + Screen.height * butonTotalOffset[6].y, Screen.width * 0.134f * buttonTotalScale[6] * buttonTotalScale[6], Screen.height * 0.2f * buttonTotalScale[6] * buttonTotalScale[6]), bttnTxt[47]
                , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 38);
                        }
						else
						{
							save.BlueAccess(6);
						}
						UpdateButtonStates();
                    }


            }
        }

        if (gameState == 6 || oldGameState == 6)
        {
            if (GUI.Button(new Rect(Screen.width * (0.767f * buttonTotalScale[6] + offsetButtonsArr[6].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[6].x, Screen.height * (0.776f * buttonTotalScale[6]) + Screen.height * butonTotalOffset[6].y, Screen.width * 0.134f * buttonTotalScale[6] * buttonTotalScale[6], Screen.height * 0.2f * buttonTotalScale[6] * buttonTotalScale[6]), bttnTxt[48]
                , meta.LEGENDARY ? shopGuiStyles[0] : shopGuiStyles[9]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.LEGENDARY)
                        {
							save.AttemptSelect( 39);
                        }
						else
						{
							save.LegendaryAccess(6);
						}
                    }
            }
        }


        //WheelSkin

        if (gameState == 7 || oldGameState == 7)
        {
            // Page 7 subtracts the offset, so its buttons leave to the left. It holds elements 40
            // to 45; 43 and 44 need BLUE and 45 needs LEGENDARY.
            if (GUI.Button(new Rect(Screen.width * (0.683f * buttonTotalScale[7] - offsetButtonsArr[7].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[7].x, Screen.height * (0.024f * buttonTotalScale[7]) + Screen.height * butonTotalOffset[7].y, Screen.width * 0.134f * buttonTotalScale[7] * buttonTotalScale[7], Screen.height * 0.2f * buttonTotalScale[7] * buttonTotalScale[7]), bttnTxt[49]
              , shopGuiStyles[cartElementMirror[40]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 40);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 7 || oldGameState == 7)
        {
            if (GUI.Button(new Rect(Screen.width * (0.85f * buttonTotalScale[7] - offsetButtonsArr[7].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[7].x, Screen.height * (0.024f * buttonTotalScale[7]) + Screen.height * butonTotalOffset[7].y, Screen.width * 0.134f * buttonTotalScale[7] * buttonTotalScale[7], Screen.height * 0.2f * buttonTotalScale[7] * buttonTotalScale[7]), bttnTxt[50]
              , shopGuiStyles[cartElementMirror[41]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 41);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 7 || oldGameState == 7)
        {
            if (GUI.Button(new Rect(Screen.width * (0.767f * buttonTotalScale[7] - offsetButtonsArr[7].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[7].x, Screen.height * (0.275f * buttonTotalScale[7]) + Screen.height * butonTotalOffset[7].y, Screen.width * 0.134f * buttonTotalScale[7] * buttonTotalScale[7], Screen.height * 0.2f * buttonTotalScale[7] * buttonTotalScale[7]), bttnTxt[51]
              , shopGuiStyles[cartElementMirror[42]]))
            {
                if (!interpolateTimerOn)
                {
						GameObject.Find("Save").SendMessage("AttemptSelect", 42);
                    UpdateButtonStates();
                }
					
            }
        }

        if (gameState == 7 || oldGameState == 7)
        {
            if (GUI.Button(new Rect(Screen.width * (0.683f * buttonTotalScale[7] - offsetButtonsArr[7].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[7].x, Screen.height * (0.525f * buttonTotalScale[7]) + Screen.height * butonTotalOffset[7].y, Screen.width * 0.134f * buttonTotalScale[7] * buttonTotalScale[7], Screen.height * 0.2f * buttonTotalScale[7] * buttonTotalScale[7]), bttnTxt[52]
                , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 43);
                        }
						else
						{
							save.BlueAccess(7);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 7 || oldGameState == 7)
        {
            if (GUI.Button(new Rect(Screen.width * (0.85f * buttonTotalScale[7] - offsetButtonsArr[7].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[7].x, Screen.height * (0.525f * buttonTotalScale[7]) + Screen.height * butonTotalOffset[7].y, Screen.width * 0.134f * buttonTotalScale[7] * buttonTotalScale[7], Screen.height * 0.2f * buttonTotalScale[7] * buttonTotalScale[7]), bttnTxt[53]
              , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(44);
                        }
						else
						{
							save.BlueAccess(7);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 7 || oldGameState == 7)
        {
            if (GUI.Button(new Rect(Screen.width * (0.767f * buttonTotalScale[7] - offsetButtonsArr[7].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[7].x, Screen.height * (0.776f * buttonTotalScale[7]) + Screen.height * butonTotalOffset[7].y, Screen.width * 0.134f * buttonTotalScale[7] * buttonTotalScale[7], Screen.height * 0.2f * buttonTotalScale[7] * buttonTotalScale[7]), bttnTxt[54]
                , meta.LEGENDARY ? shopGuiStyles[0] : shopGuiStyles[9]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.LEGENDARY)
                        {
							save.AttemptSelect( 45);
                        }
						else
						{
							save.LegendaryAccess(7);
						}
						UpdateButtonStates();
                    }

            }
        }


        //Cartouche

        if (gameState == 8 || oldGameState == 8)
        {
            // Page 8 holds elements 46 to 54 and also leaves to the left. Elements 49 to 53 need
            // BLUE and 54 needs LEGENDARY.
            if (GUI.Button(new Rect(Screen.width * (0.517f * buttonTotalScale[8] - offsetButtonsArr[8].y * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[8].x, Screen.height * (0.024f * buttonTotalScale[8]) + Screen.height * butonTotalOffset[8].y, Screen.width * 0.134f * buttonTotalScale[8] * buttonTotalScale[8], Screen.height * 0.2f * buttonTotalScale[8] * buttonTotalScale[8]), bttnTxt[55]
		  , shopGuiStyles[cartElementMirror[46]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 46);

                    UpdateButtonStates();
				}
					
			}
		}

		if (gameState == 8 || oldGameState == 8)
		{
			if (GUI.Button(new Rect(Screen.width * (0.683f * buttonTotalScale[8] - offsetButtonsArr[8].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[8].x, Screen.height * (0.024f * buttonTotalScale[8]) + Screen.height * butonTotalOffset[8].y, Screen.width * 0.134f * buttonTotalScale[8] * buttonTotalScale[8], Screen.height * 0.2f * buttonTotalScale[8] * buttonTotalScale[8]), bttnTxt[56]
			  , shopGuiStyles[cartElementMirror[47]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 47);
					UpdateButtonStates();
				}
					
			}
		}

		if (gameState == 8 || oldGameState == 8)
		{
			if (GUI.Button(new Rect(Screen.width * (0.85f * buttonTotalScale[8] - offsetButtonsArr[8].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[8].x, Screen.height * (0.024f * buttonTotalScale[8]) + Screen.height * butonTotalOffset[8].y, Screen.width * 0.134f * buttonTotalScale[8] * buttonTotalScale[8], Screen.height * 0.2f * buttonTotalScale[8] * buttonTotalScale[8]), bttnTxt[57]
				, shopGuiStyles[cartElementMirror[48]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 48);
					UpdateButtonStates();
				}
					
			}
		}


		if (gameState == 8 || oldGameState == 8)
		{
			if (GUI.Button(new Rect(Screen.width * (0.6f * buttonTotalScale[8] - offsetButtonsArr[8].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[8].x, Screen.height * (0.275f * buttonTotalScale[8]) + Screen.height * butonTotalOffset[8].y, Screen.width * 0.134f * buttonTotalScale[8] * buttonTotalScale[8], Screen.height * 0.2f * buttonTotalScale[8] * buttonTotalScale[8]), bttnTxt[58]
			  , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(49);
                        }
						else
						{
							save.BlueAccess(8);
						}
						UpdateButtonStates();
                    }

            }
        }

		if (gameState == 8 || oldGameState == 8)
		{
			if (GUI.Button(new Rect(Screen.width * (0.767f * buttonTotalScale[8] - offsetButtonsArr[8].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[8].x, Screen.height * (0.275f * buttonTotalScale[8]) + Screen.height * butonTotalOffset[8].y, Screen.width * 0.134f * buttonTotalScale[8] * buttonTotalScale[8], Screen.height * 0.2f * buttonTotalScale[8] * buttonTotalScale[8]), bttnTxt[59]
			  , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 50);
                        }
						else
						{
							save.BlueAccess(8);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 8 || oldGameState == 8)
        {
            if (GUI.Button(new Rect(Screen.width * (0.516f * buttonTotalScale[8] - offsetButtonsArr[8].y * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[8].x, Screen.height * (0.525f * buttonTotalScale[8]) + Screen.height * butonTotalOffset[8].y, Screen.width * 0.134f * buttonTotalScale[8] * buttonTotalScale[8], Screen.height * 0.2f * buttonTotalScale[8] * buttonTotalScale[8]), bttnTxt[60]
             , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 51);
                        }
						else
						{
							save.BlueAccess(8);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 8 || oldGameState == 8)
        {
            if (GUI.Button(new Rect(Screen.width * (0.683f * buttonTotalScale[8] - offsetButtonsArr[8].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[8].x, Screen.height * (0.525f * buttonTotalScale[8]) + Screen.height * butonTotalOffset[8].y, Screen.width * 0.134f * buttonTotalScale[8] * buttonTotalScale[8], Screen.height * 0.2f * buttonTotalScale[8] * buttonTotalScale[8]), bttnTxt[61]
             , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 52);
                        }
						else
						{
							save.BlueAccess(8);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 8 || oldGameState == 8)
        {
            if (GUI.Button(new Rect(Screen.width * (0.85f * buttonTotalScale[8] - offsetButtonsArr[8].w * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[8].x, Screen.height * (0.525f * buttonTotalScale[8]) + Screen.height * butonTotalOffset[8].y, Screen.width * 0.134f * buttonTotalScale[8] * buttonTotalScale[8], Screen.height * 0.2f * buttonTotalScale[8] * buttonTotalScale[8]), bttnTxt[62]
              , meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 53);
                        }
						else
						{
							save.BlueAccess(8);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 8 || oldGameState == 8)
        {
            // As on page 5, the last button's x is 0.600 + 0.0835 * scale, here minus the offset.
            if (GUI.Button(new Rect(Screen.width * (0.600f + 0.0835f * buttonTotalScale[8] - offsetButtonsArr[8].z * maxOffestInScreenX * 2) + Screen.height * butonTotalOffset[8].x, Screen.height * (0.776f * buttonTotalScale[8]) + Screen.height * butonTotalOffset[8].y, Screen.width * 0.134f * buttonTotalScale[8] * buttonTotalScale[8], Screen.height * 0.2f * buttonTotalScale[8] * buttonTotalScale[8]), bttnTxt[63]
                , meta.LEGENDARY ? shopGuiStyles[0] : shopGuiStyles[9]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.LEGENDARY)
                        {
							save.AttemptSelect( 54);
                        }
						else
						{
							save.LegendaryAccess(8);
						}
						UpdateButtonStates();
                    }
            }
        }



        //washes
        if (gameState == 9 || oldGameState == 9)
        {
            // Page 9 uses the grid for elements 83 to 94, and after a selection most of its
            // buttons also send EnterShop8 to CartContainer. Gated items keep their
            // cartElementMirror style when the flag is set, unlike pages 3 to 8, which use style
            // 0.
            if (GUI.Button(new Rect(GetXButtonPos(3) + GetOffsetX(9, 0), GetYButtonPos(3), GetXButtonSize(3), GetYButtonSize(3)), bttnTxt[100]
                , shopGuiStyles[cartElementMirror[83]]))
            {
                if (!interpolateTimerOn)
                {
					GameObject.Find("Save").SendMessage("AttemptSelect", 83);

                    UpdateButtonStates();
					GameObject.Find("CartContainer").SendMessage("EnterShop8");
				}
            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            if (GUI.Button(new Rect(GetXButtonPos(4) + GetOffsetX(9, 1), GetYButtonPos(4), GetXButtonSize(4), GetYButtonSize(4)), bttnTxt[101]
                , shopGuiStyles[cartElementMirror[84]]))
            {
                if (!interpolateTimerOn)
                {
					GameObject.Find("Save").SendMessage("AttemptSelect", 84);
                    UpdateButtonStates();
					GameObject.Find("CartContainer").SendMessage("EnterShop8");
				}
            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            if (GUI.Button(new Rect(GetXButtonPos(5) + GetOffsetX(9, 2), GetYButtonPos(5), GetXButtonSize(5), GetYButtonSize(5)), bttnTxt[102]
                , shopGuiStyles[cartElementMirror[85]]))
            {
                if (!interpolateTimerOn)
                {
					GameObject.Find("Save").SendMessage("AttemptSelect", 85);
                    UpdateButtonStates();
					GameObject.Find("CartContainer").SendMessage("EnterShop8");
				}
            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            if (GUI.Button(new Rect(GetXButtonPos(9) + GetOffsetX(9, 0), GetYButtonPos(9), GetXButtonSize(9), GetYButtonSize(9)), bttnTxt[103]
                , shopGuiStyles[cartElementMirror[86]]))
            {
                if (!interpolateTimerOn)
                {
					GameObject.Find("Save").SendMessage("AttemptSelect", 86);
                    UpdateButtonStates();
					GameObject.Find("CartContainer").SendMessage("EnterShop8");
				}
            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            if (GUI.Button(new Rect(GetXButtonPos(10) + GetOffsetX(9, 1), GetYButtonPos(10), GetXButtonSize(10), GetYButtonSize(10)), bttnTxt[104]
                , shopGuiStyles[cartElementMirror[87]]))
            {
                if (!interpolateTimerOn)
                {
					GameObject.Find("Save").SendMessage("AttemptSelect", 87);
                    UpdateButtonStates();
					GameObject.Find("CartContainer").SendMessage("EnterShop8");
				}
            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            // Elements 88 to 93 need BLUE and 94 needs LEGENDARY, with page number 9 passed to the
            // access calls.
            if (GUI.Button(new Rect(GetXButtonPos(11) + GetOffsetX(9, 2), GetYButtonPos(11), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[105]
                , meta.BLUE ? shopGuiStyles[cartElementMirror[88]] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(88);
                        }
						else
						{
							save.BlueAccess(9);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop8");
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            // These buttons request the size of cell 9; the size helpers return the same size for
            // every cell, so they match the others.
            if (GUI.Button(new Rect(GetXButtonPos(15) + GetOffsetX(9, 0), GetYButtonPos(15), GetXButtonSize(9), GetYButtonSize(9)), bttnTxt[106]
                , meta.BLUE ? shopGuiStyles[cartElementMirror[89]] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 89);
                        }
						else
						{
							save.BlueAccess(9);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop8");
						UpdateButtonStates();
                    }
            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            if (GUI.Button(new Rect(GetXButtonPos(16) + GetOffsetX(9, 1), GetYButtonPos(16), GetXButtonSize(9), GetYButtonSize(9)), bttnTxt[107]
                , meta.BLUE ? shopGuiStyles[cartElementMirror[90]] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(90);
                        }
						else
						{
							save.BlueAccess(9);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop8");
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            if (GUI.Button(new Rect(GetXButtonPos(17) + GetOffsetX(9, 2), GetYButtonPos(17), GetXButtonSize(9), GetYButtonSize(9)), bttnTxt[108]
                , meta.BLUE ? shopGuiStyles[cartElementMirror[91]] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(91);
                        }
						else
						{
							save.BlueAccess(9);
						}
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            if (GUI.Button(new Rect(GetXButtonPos(21) + GetOffsetX(9, 0), GetYButtonPos(21), GetXButtonSize(9), GetYButtonSize(9)), bttnTxt[109]
                , meta.BLUE ? shopGuiStyles[cartElementMirror[92]] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(92);
                        }
						else
						{
							save.BlueAccess(9);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop8");
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            if (GUI.Button(new Rect(GetXButtonPos(22) + GetOffsetX(9, 1), GetYButtonPos(22), GetXButtonSize(9), GetYButtonSize(9)), bttnTxt[110]
              , meta.BLUE ? shopGuiStyles[cartElementMirror[93]] : shopGuiStyles[6]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect(93);
                        }
						else
						{
							save.BlueAccess(9);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop8");
						UpdateButtonStates();
                    }

            }
        }

        if (gameState == 9 || oldGameState == 9)
        {
            if (GUI.Button(new Rect(GetXButtonPos(23) + GetOffsetX(9, 2), GetYButtonPos(23), GetXButtonSize(9), GetYButtonSize(9)), bttnTxt[111]
              , meta.LEGENDARY ? shopGuiStyles[cartElementMirror[94]] : shopGuiStyles[9]))
            {
                    if (!interpolateTimerOn)
                    {
                        if (meta.LEGENDARY)
                        {
							save.AttemptSelect( 94);
                        }
						else
						{
							save.LegendaryAccess(9);
						} 
						GameObject.Find("CartContainer").SendMessage("EnterShop8");
						UpdateButtonStates();
                    }

            }
        }




        // Page 11 shows elements 66 to 70 in the order 66, 69, 67, 70, 68. The last three move
        // left by half of GetXButtonPos(1). Example: W = 1920, default gap and stretch and no page
        // offset give (320 + 19.2) / 2 = 169.6 px.
        if (gameState == 11 || oldGameState == 11)
        {
			// RepeatButton fires on events while it is held, so a held press can reach
			// AttemptSelect more than once.
			if (GUI.RepeatButton(new Rect(GetXButtonPos(4) + GetOffsetX(11, 0), GetYButtonPos(4), GetXButtonSize(4), GetYButtonSize(4)), bttnTxt[85]
						, shopGuiStyles[cartElementMirror[66]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 66);
					UpdateButtonStates();
				}
					
			}
        }

		if (gameState == 11 || oldGameState == 11)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(5) + GetOffsetX(11, 1), GetYButtonPos(5), GetXButtonSize(5), GetYButtonSize(5)), bttnTxt[88] , shopGuiStyles[cartElementMirror[69]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 69);
					UpdateButtonStates();
				}
					
			}
		}
		if (gameState == 11 || oldGameState == 11)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(11) + GetOffsetX(11, 1) - GetXButtonPos(1) / 2f, GetYButtonPos(11), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[86]
										, shopGuiStyles[cartElementMirror[67]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 67);
					UpdateButtonStates();
				}
					
			}
		}
		if (gameState == 11 || oldGameState == 11)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(17) + GetOffsetX(11, 1) - GetXButtonPos(1) / 2f, GetYButtonPos(17), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[89]
				, shopGuiStyles[cartElementMirror[70]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 70);
					UpdateButtonStates();
				}
					
			}
		}

		if (gameState == 11 || oldGameState == 11)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(23) + GetOffsetX(11, 1) - GetXButtonPos(1) / 2f, GetYButtonPos(23), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[87]
				, shopGuiStyles[cartElementMirror[68]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 68);
					UpdateButtonStates();
				}
					
			}
		}
	}

	/// <summary>
	/// Draws page 10, elements 71 to 81, at the start of every OnGUI call. Unlike the other grid
	/// pages, the offset channel follows the row, 0 to 3 down each column. Every button sends
	/// EnterShop9 to CartContainer after selecting. Elements 71 to 76 all take their style from
	/// cartElementMirror[0]; 77 to 80 need BLUE and 81 needs LEGENDARY, with page number 10.
	/// </summary>
	public void UpdateShopStunts()
	{
		//Wholesale Buttons
		//Click
		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(3) + GetOffsetX(10, 0), GetYButtonPos(3), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[70]
				, shopGuiStyles[cartElementMirror[0]]))
			{
				if (!interpolateTimerOn)
				{
						// Here each element number is one above its image slot: slot 70 shows
						// element 71.
						GameObject.Find("Save").SendMessage("AttemptSelect", 71);

					GameObject.Find("CartContainer").SendMessage("EnterShop9");
					UpdateButtonStates();
				}
					
			}
		}
		//Double
		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(9) + GetOffsetX(10, 1), GetYButtonPos(9), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[71]
				, shopGuiStyles[cartElementMirror[0]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 72);
					GameObject.Find("CartContainer").SendMessage("EnterShop9");

					UpdateButtonStates();
				}
					
			}
		}
		//Triple
		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(15) + GetOffsetX(10, 2), GetYButtonPos(15), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[72]
				, shopGuiStyles[cartElementMirror[0]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 73);
					GameObject.Find("CartContainer").SendMessage("EnterShop9");

					UpdateButtonStates();
				}
					
			}
		}
		//Omega
		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(21) + GetOffsetX(10, 3), GetYButtonPos(21), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[73]
				, shopGuiStyles[cartElementMirror[0]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 74);
					GameObject.Find("CartContainer").SendMessage("EnterShop9");

					UpdateButtonStates();
				}
					
			}
		}
		//hold
		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(4) + GetOffsetX(10, 0), GetYButtonPos(4), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[74]
				, shopGuiStyles[cartElementMirror[0]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 75);
					GameObject.Find("CartContainer").SendMessage("EnterShop9");

					UpdateButtonStates();
				}

			}
		}

		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(10) + GetOffsetX(10, 1), GetYButtonPos(10), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[75]
				, shopGuiStyles[cartElementMirror[0]]))
			{
				if (!interpolateTimerOn)
				{
						GameObject.Find("Save").SendMessage("AttemptSelect", 76);
					GameObject.Find("CartContainer").SendMessage("EnterShop9");

					UpdateButtonStates();
				}
					
			}
		}

		if (gameState == 10 || oldGameState == 10)
		{
			// From element 77 on, BLUE decides between AttemptSelect and BlueAccess(10); the
			// message and the rebuild follow either way.
			if (GUI.RepeatButton(new Rect(GetXButtonPos(16) + GetOffsetX(10, 2), GetYButtonPos(16), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[76]
				, meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 77);
                        }
						else
						{
							save.BlueAccess(10);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop9");

						UpdateButtonStates();
                    }

            }
        }

		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(22) + GetOffsetX(10, 3), GetYButtonPos(22), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[77]
				, meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 78);
                        }
						else
						{
							save.BlueAccess(10);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop9");

						UpdateButtonStates();
                    }

            }
        }

		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(5) + GetOffsetX(10, 0), GetYButtonPos(5), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[78]
				, meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 79);
                        }
						else
						{
							save.BlueAccess(10);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop9");

						UpdateButtonStates();
                    }

            }
        }

		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(11) + GetOffsetX(10, 1), GetYButtonPos(11), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[79]
				, meta.BLUE ? shopGuiStyles[0] : shopGuiStyles[6]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.BLUE)
                        {
							save.AttemptSelect( 80);
                        }
						else
						{
							save.BlueAccess(10);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop9");

						UpdateButtonStates();
                    }

            }
        }

		if (gameState == 10 || oldGameState == 10)
		{
			if (GUI.RepeatButton(new Rect(GetXButtonPos(17) + GetOffsetX(10, 2), GetYButtonPos(17), GetXButtonSize(11), GetYButtonSize(11)), bttnTxt[80]
				, meta.LEGENDARY ? shopGuiStyles[0] : shopGuiStyles[9]))
			{
                    if (!interpolateTimerOn)
                    {
                        if (meta.LEGENDARY)
                        {
							save.AttemptSelect( 81);
                        }
						else
						{
							save.LegendaryAccess(10);
						}
						GameObject.Find("CartContainer").SendMessage("EnterShop9");

						UpdateButtonStates();
                    }

            }
        }
	}

    //buttonstates

    public void GameStateSet(int gamestate)
    {
        // Switches screens from outside, including through SendMessage: the state is set, heroCart
        // is asked for a camera interpolation, and the slide starts. The timer is not reset here,
        // so a call during a running transition continues from the current progress.
        gameState = gamestate;
        heroCart.SendMessage("CamInterpolationEvent");
        interpolateTimerOn = true;
    }

    public void setOldGamestateToZero()
    {
        // Stores -1, which no drawing branch matches, so the previous screen stops drawing at
        // once.
        oldGameState = -1;
    }

    public void CartElementMirrorPopulate(int[] arr)
    {
        // Copies into a fresh array, so later changes to the caller's array do not reach this
        // class. The new length follows the input; OnGUI reads up to index 94 and uses each value
        // as a shopGuiStyles index. A null argument throws at arr.Length.
        cartElementMirror = new int[arr.Length];
        for (int i = 0; i < arr.Length; i++)
        {
            cartElementMirror[i] = arr[i];
        }
    }
	/// <summary>
	/// Rebuilds button images from Save's cartElementStates. The element number and the image slot
	/// differ by block: 1-9 go to slot i+1, 10 and 11 to 12 and 13, 12 to 21, 13-60 to i+9, 71-81
	/// to i-1, and 83-94 to i+17. Passing the slot by ref lets ChangeButtonTexture replace the
	/// array entry itself. Called on each blink tick and after most item clicks.
	/// </summary>
	public void UpdateButtonStates()
    {
		/////////////ColorBorder routine
		int i;
        i = 1;
        ChangeButtonTexture(ref bttnTxt[2], save.cartElementStates[i], i);
        i = 2;
        ChangeButtonTexture(ref bttnTxt[3], save.cartElementStates[i], i);
        i = 3;
        ChangeButtonTexture(ref bttnTxt[4], save.cartElementStates[i], i);
        i = 4;
        ChangeButtonTexture(ref bttnTxt[5], save.cartElementStates[i], i);
        i = 5;
        ChangeButtonTexture(ref bttnTxt[6], save.cartElementStates[i], i);
        i = 6;
        ChangeButtonTexture(ref bttnTxt[7], save.cartElementStates[i], i);
        i = 7;
        ChangeButtonTexture(ref bttnTxt[8], save.cartElementStates[i], i);
        i = 8;
        ChangeButtonTexture(ref bttnTxt[9], save.cartElementStates[i], i);
        i = 9;
		ChangeButtonTexture(ref bttnTxt[10], save.cartElementStates[i], i);
		i = 10;
		ChangeButtonTexture(ref bttnTxt[12], save.cartElementStates[i], i);
		i = 11;
		ChangeButtonTexture(ref bttnTxt[13], save.cartElementStates[i], i);
		i = 12;
		ChangeButtonTexture(ref bttnTxt[21], save.cartElementStates[i], i);

		///////////Home Color
		i = 13;
		// Element 13 lands in slot 22, which is 13 + 9; the same shift holds through element 60 in
		// slot 69.
		ChangeButtonTexture(ref bttnTxt[22], save.cartElementStates[i], i);
		i = 14;
		ChangeButtonTexture(ref bttnTxt[23], save.cartElementStates[i], i);
		i = 15;
		ChangeButtonTexture(ref bttnTxt[24], save.cartElementStates[i], i);
		i = 16;
		ChangeButtonTexture(ref bttnTxt[25], save.cartElementStates[i], i);
		i = 17;
		ChangeButtonTexture(ref bttnTxt[26], save.cartElementStates[i], i);
		i = 18;
		ChangeButtonTexture(ref bttnTxt[27], save.cartElementStates[i], i);
		i = 19;
		ChangeButtonTexture(ref bttnTxt[28], save.cartElementStates[i], i);
		i = 20;
		ChangeButtonTexture(ref bttnTxt[29], save.cartElementStates[i], i);
		i = 21;
		ChangeButtonTexture(ref bttnTxt[30], save.cartElementStates[i], i);
		i = 22;
		ChangeButtonTexture(ref bttnTxt[31], save.cartElementStates[i], i);
		i = 23;
		ChangeButtonTexture(ref bttnTxt[32], save.cartElementStates[i], i);
		i = 24;
		ChangeButtonTexture(ref bttnTxt[33], save.cartElementStates[i], i);

		//Extra/////////
		i = 25;
		ChangeButtonTexture(ref bttnTxt[34], save.cartElementStates[i], i);
		i = 26;
		ChangeButtonTexture(ref bttnTxt[35], save.cartElementStates[i], i);
		i = 27;
		ChangeButtonTexture(ref bttnTxt[36], save.cartElementStates[i], i);
		i = 28;
		ChangeButtonTexture(ref bttnTxt[37], save.cartElementStates[i], i);
		i = 29;
		ChangeButtonTexture(ref bttnTxt[38], save.cartElementStates[i], i);
		i = 30;
		ChangeButtonTexture(ref bttnTxt[39], save.cartElementStates[i], i);
		i = 31;
		ChangeButtonTexture(ref bttnTxt[40], save.cartElementStates[i], i);
		i = 32;
		ChangeButtonTexture(ref bttnTxt[41], save.cartElementStates[i], i);
		i = 33;
		ChangeButtonTexture(ref bttnTxt[42], save.cartElementStates[i], i);

		//Background/////
		i = 34;
		ChangeButtonTexture(ref bttnTxt[43], save.cartElementStates[i], i);
		i = 35;
		ChangeButtonTexture(ref bttnTxt[44], save.cartElementStates[i], i);
		i = 36;
		ChangeButtonTexture(ref bttnTxt[45], save.cartElementStates[i], i);
		i = 37;
		ChangeButtonTexture(ref bttnTxt[46], save.cartElementStates[i], i);
		i = 38;
		ChangeButtonTexture(ref bttnTxt[47], save.cartElementStates[i], i);
		i = 39;
		ChangeButtonTexture(ref bttnTxt[48], save.cartElementStates[i], i);

		//Wheelskin////
		i = 40;
		ChangeButtonTexture(ref bttnTxt[49], save.cartElementStates[i], i);
		i = 41;
		ChangeButtonTexture(ref bttnTxt[50], save.cartElementStates[i], i);
		i = 42;
		ChangeButtonTexture(ref bttnTxt[51], save.cartElementStates[i], i);
		i = 43;
		ChangeButtonTexture(ref bttnTxt[52], save.cartElementStates[i], i);
		i = 44;
		ChangeButtonTexture(ref bttnTxt[53], save.cartElementStates[i], i);
		i = 45;
		ChangeButtonTexture(ref bttnTxt[54], save.cartElementStates[i], i);

		//cartouche
		i = 46;
		ChangeButtonTexture(ref bttnTxt[55], save.cartElementStates[i], i);
		i = 47;
		ChangeButtonTexture(ref bttnTxt[56], save.cartElementStates[i], i);
		i = 48;
		ChangeButtonTexture(ref bttnTxt[57], save.cartElementStates[i], i);
		i = 49;
		ChangeButtonTexture(ref bttnTxt[58], save.cartElementStates[i], i);
		i = 50;
		ChangeButtonTexture(ref bttnTxt[59], save.cartElementStates[i], i);
		i = 51;
		ChangeButtonTexture(ref bttnTxt[60], save.cartElementStates[i], i);
		i = 52;
		ChangeButtonTexture(ref bttnTxt[61], save.cartElementStates[i], i);
		i = 53;
		ChangeButtonTexture(ref bttnTxt[62], save.cartElementStates[i], i);
		i = 54;
		ChangeButtonTexture(ref bttnTxt[63], save.cartElementStates[i], i);
		i = 55;
		ChangeButtonTexture(ref bttnTxt[64], save.cartElementStates[i], i);
		i = 56;
		ChangeButtonTexture(ref bttnTxt[65], save.cartElementStates[i], i);
		i = 57;
		ChangeButtonTexture(ref bttnTxt[66], save.cartElementStates[i], i);
		i = 58;
		ChangeButtonTexture(ref bttnTxt[67], save.cartElementStates[i], i);
		i = 59;
		ChangeButtonTexture(ref bttnTxt[68], save.cartElementStates[i], i);
		i = 60;
		ChangeButtonTexture(ref bttnTxt[69], save.cartElementStates[i], i);

		//stuna
		i = 71;
		// Element 71 goes to slot 70, one below its number, for the page 10 elements.
		ChangeButtonTexture(ref bttnTxt[70], save.cartElementStates[i], i);
		i = 72;
		ChangeButtonTexture(ref bttnTxt[71], save.cartElementStates[i], i);
		i = 73;
		ChangeButtonTexture(ref bttnTxt[72], save.cartElementStates[i], i);
		i = 74;
		ChangeButtonTexture(ref bttnTxt[73], save.cartElementStates[i], i);
		i = 75;
		ChangeButtonTexture(ref bttnTxt[74], save.cartElementStates[i], i);
		i = 76;
		ChangeButtonTexture(ref bttnTxt[75], save.cartElementStates[i], i);
		i = 77;
		ChangeButtonTexture(ref bttnTxt[76], save.cartElementStates[i], i);
		i = 78;
		ChangeButtonTexture(ref bttnTxt[77], save.cartElementStates[i], i);
		i = 79;
		ChangeButtonTexture(ref bttnTxt[78], save.cartElementStates[i], i);
		i = 80;
		ChangeButtonTexture(ref bttnTxt[79], save.cartElementStates[i], i);
		i = 81;
		ChangeButtonTexture(ref bttnTxt[80], save.cartElementStates[i], i);

        //washkin

        i = 83;
        // Element 83 goes to slot 100, which is 83 + 17, for the page 9 elements.
        ChangeButtonTexture(ref bttnTxt[100], save.cartElementStates[i], i);
        i = 84;
        ChangeButtonTexture(ref bttnTxt[101], save.cartElementStates[i], i);
        i = 85;
        ChangeButtonTexture(ref bttnTxt[102], save.cartElementStates[i], i);
        i = 86;
        ChangeButtonTexture(ref bttnTxt[103], save.cartElementStates[i], i);
        i = 87;
        ChangeButtonTexture(ref bttnTxt[104], save.cartElementStates[i], i);
        i = 88;
        ChangeButtonTexture(ref bttnTxt[105], save.cartElementStates[i], i);
        i = 89;
        ChangeButtonTexture(ref bttnTxt[106], save.cartElementStates[i], i);
        i = 90;
        ChangeButtonTexture(ref bttnTxt[107], save.cartElementStates[i], i);
        i = 91;
        ChangeButtonTexture(ref bttnTxt[108], save.cartElementStates[i], i);
        i = 92;
        ChangeButtonTexture(ref bttnTxt[109], save.cartElementStates[i], i);
        i = 93;
        ChangeButtonTexture(ref bttnTxt[110], save.cartElementStates[i], i);
        i = 94;
        ChangeButtonTexture(ref bttnTxt[111], save.cartElementStates[i], i);
    }
	/// <summary>
	/// Picks an atlas image for one element from its state number. Elements 71 to 81 use state
	/// codes 13 to 20; elements below 61 and from 83 up use codes 0 to 4. A state or number with no
	/// case, such as states 5 to 7 or element numbers 61 to 70 and 82, leaves target unchanged, so
	/// the button keeps its previous image.
	/// </summary>
	public void ChangeButtonTexture(ref Texture2D target, int state, int cartElementNumber)
	{
		if (cartElementNumber >= 71 && cartElementNumber <= 81)
		{
			// cat is the element's position within 71..81, from 0 to 10, and picks the piece on
			// each atlas page. Example: element 75 with state 17 gets atl.tc[7].piece[4].
			int cat = cartElementNumber - 71;

			switch (state)
			{
				// State 20 uses one shared piece, whatever the element.
				case 20:
					target = atl.tc[5].piece[11]; //MONEY
					break;
				case 19:
					target = atl.tc[6].piece[cat]; //NOT SELECTED
					break;
				case 18:
					// The blinking states give null while mig2 is true, so the button draws no
					// image for that half second.
					target = mig2 ? null : atl.tc[5].piece[cat]; //TIMED LOCK
					break;
				case 17:
					target = atl.tc[7].piece[cat]; //NOT SELECTED
					break;
				case 16:
					target = mig2 ? null : atl.tc[7].piece[cat]; //TIMED LOCK
					break;
				case 15:
					target = atl.tc[8].piece[cat]; //NOT SELECTED
					break;
				case 14:
					target = mig2 ? null : atl.tc[8].piece[cat]; //TIMED LOCK
					break;
				case 13:
					target = atl.tc[9].piece[cat]; //NOT SELECTED
					break;
			}
		}
		else if (cartElementNumber < 61)
		{
			// The piece index is the element number minus one, so element 1 uses piece 0;
			// UpdateButtonStates never passes 0, which would give -1. Example: element 5 in state
			// 1 gets atl.tc[3].piece[4].
			switch (state)
			{
				case 0:
					target = atl.tc[2].piece[cartElementNumber - 1]; //adalt
					break;
				case 1:
					target = atl.tc[3].piece[cartElementNumber - 1]; //selected
					break;
				case 2:
					target = atl.tc[4].piece[cartElementNumber - 1]; //can buy
					break;
				case 3: //TIMED LOCK
					target = mig2 ? null : atl.tc[4].piece[cartElementNumber - 1];
					break;
				case 4: //NOT ENOUGH MONEY
					// For state 4, the listed elements take piece 61 and all others piece 62 of
					// the same page.
					if (cartElementNumber == 0 || cartElementNumber == 1 || cartElementNumber == 2 || cartElementNumber == 3 ||
						cartElementNumber == 12 || cartElementNumber == 13 || cartElementNumber == 14 || cartElementNumber == 15 ||
						cartElementNumber == 24 || cartElementNumber == 25 || cartElementNumber == 26 ||
						cartElementNumber == 33 || cartElementNumber == 34 ||
						cartElementNumber == 39 || cartElementNumber == 40 ||
						cartElementNumber == 45 || cartElementNumber == 46 || cartElementNumber == 47 ||
						cartElementNumber == 53 || cartElementNumber == 54)
						target = atl.tc[4].piece[61]; //left
					else
						target = atl.tc[4].piece[62]; //right
					break;
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
			}
		}
        else if (cartElementNumber >= 83)
        {
            // The codes are the same as for elements below 61, but the piece index is the element
            // number itself: element 83 in state 2 gets atl.tc[4].piece[83].
            switch (state)
            {
                case 0:
                    target = atl.tc[2].piece[cartElementNumber]; //adalt
                    break;
                case 1:
                    target = atl.tc[3].piece[cartElementNumber]; //selected
                    break;
                case 2:
                    target = atl.tc[4].piece[cartElementNumber]; //can buy
                    break;
                case 3: //TIMED LOCK
                    target = mig2 ? null : atl.tc[4].piece[cartElementNumber];
                    break;
                case 4: //NOT ENOUGH MONEY
                    // Every listed number is below 83, so in this range state 4 always gives piece
                    // 62.
                    if (cartElementNumber == 0 || cartElementNumber == 1 || cartElementNumber == 2 || cartElementNumber == 3 ||
                        cartElementNumber == 12 || cartElementNumber == 13 || cartElementNumber == 14 || cartElementNumber == 15 ||
                        cartElementNumber == 24 || cartElementNumber == 25 || cartElementNumber == 26 ||
                        cartElementNumber == 33 || cartElementNumber == 34 ||
                        cartElementNumber == 39 || cartElementNumber == 40 ||
                        cartElementNumber == 45 || cartElementNumber == 46 || cartElementNumber == 47 ||
                        cartElementNumber == 53 || cartElementNumber == 54)
                        target = atl.tc[4].piece[61]; //left
                    else
                        target = atl.tc[4].piece[62]; //right
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    break;
            }
        }
    }
}
