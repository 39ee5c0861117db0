/*
 * Runs the shop's purchase panel: GotoSHOP loads a chosen cart element's price, sign, overlay and
 * photo into shared fields; OnGUI draws the sliding sign and then a buy button or an achievement
 * progress bar; Update moves the money display, buy items and flares. Every slide is driven by a
 * timer passed through SIN.GetSIN and clamped to 0..1, so eased 0 places an item at its rest
 * position plus its full offset, and eased 1 places it at rest. Awake finds scene objects by name,
 * and Start captures rest positions and calls InitFlare before Update first moves anything. State
 * is shared through theElement, thePrice, buyIson, ison and achievSwapTimerOn.
 */
using UnityEngine;
using System;

public class ShopBuyingGui : MonoBehaviour
{

    /// <summary>
    /// Index 0 is the star-price icon and index 1 the cash icon; GotoSHOP keeps showStarPrice
    /// false, so it always uses index 1.
    /// </summary>
    public Texture2D[] yellowPriceIcon;

    /// <summary>
    /// Update counts this down each frame and sets it back to 10000 once it drops below -0.1;
    /// nothing here reads it otherwise.
    /// </summary>
    public float browseTimer = 0f;
	public float browseTimerLimit = 0f;
	
	/// <summary>
	/// InitFlare and Update always index entries 0 to 2, so all three must be assigned with a flare
	/// object.
	/// </summary>
	public FlareObject[] fB = new FlareObject[3];

	/// <summary>
	/// Both vectors hold screen fractions: x and z scale by width, y and w by height.
	/// </summary>
	public Vector4 achIconParams;
	public Vector4 barParams;
	
/// <summary>
/// Grows on every OnGUI call, which Unity can make several times a frame, and is zeroed by
/// ResetTimerOfCurrentSelection.
/// </summary>
public float afterLeaveShopGuiTimer=0f; 
	
/// <summary>
/// Grows in Update only while the buy panel is closed; OnGUI clamps it to 0..3 to slide the sign
/// in.
/// </summary>
public float timerOfCurrentElement;
public float currentElementFancyOffset;
/// <summary>
/// Index into FancySigns for the sign that OnGUI draws.
/// </summary>
public int selectedCart;
/// <summary>
/// The last theElement that Update handled, so the achievement tutorial check runs only once per
/// change.
/// </summary>
public int oldSelectedCart;
/// <summary>
/// When true, a buy-button click changes nothing except refreshing the blinking state.
/// </summary>
public bool freeze = false;

public ParticleSystem buyParticle;
public GradientFadeScript grad;

public GameObject FOTO;
public GameObject fotoSkin;
public GUIText muney;
public GameObject muney2;
public EasyFontTextMesh muney2EasyFont;
public EasyFontTextMesh muneyDollar2EasyFont;
public GUIText stars;
public GUITexture star;
public GUITexture dollar;
/// <summary>
/// Filled in Start: money text (0), stars text (1), star icon (2), dollar icon (3) and the 3D money
/// object (4); Update offsets 0, 3 and 4 from these.
/// </summary>
public Vector3[] startPositions = new Vector3[4];
public Vector3[] startPositionsBUY = new Vector3[8];

public float startTimer = 0;
public float leaveTimer = 0;
/// <summary>
/// Chooses between the slide-in path (startTimer) and the slide-out path (leaveTimer) for the money
/// display in Update.
/// </summary>
public bool ison = false;
/// <summary>
/// True while the buy panel is open; it picks which of startTimerBUY and leaveTimerBUY advances.
/// </summary>
public bool buyIson = false;
/// <summary>
/// Gates the price and money visuals in Update; it is forced true on every frame while the
/// achievement view is off.
/// </summary>
public bool buyPriceIson = false;
TrigonometricManager SIN;
/// <summary>
/// Full displacement of the GUI money items when they are hidden; offset3D plays the same role for
/// muney2.
/// </summary>
public Vector3 offset=new Vector3(2.5f,0,0);
public Vector3 offset3D=new Vector3(22f,0,0);
/// <summary>
/// Per-item hidden displacement, indexed in step with BUYItems, so it needs at least
/// BUYItems.Length entries.
/// </summary>
public Vector3[] offsetsBUY = new Vector3[8];
public float startTimerBUY = 0;
public float leaveTimerBUY = 0;
public GameObject[] BUYItems;
/// <summary>
/// Rest positions of BUYItems, captured in Start.
/// </summary>
public Vector3[] BUYItemsSTART;
public Vector4 BuyButtonParams;
/// <summary>
/// OnGUI reads entries 0, 1, 4, 5 and 7.
/// </summary>
public GUIStyle[] style;

public Texture2D[] polaroidPhotos;
public Texture2D[] FancySigns;

public Texture2D BUY1;
public Texture2D BUY2;
public Texture2D BUY3;
public Texture2D BUY4;
public Texture2D BUY5;
public Texture2D BUY6;
/// <summary>
/// Already multiplied by cart.multipliers.cartElementPrice in GotoSHOP.
/// </summary>
public int thePrice=0;
public int theStarPrice=0;
/// <summary>
/// Cart element index used for cartElementArray, FancySigns and polaroidPhotos.
/// </summary>
public int theElement=0;
public Shop shop;

/// <summary>
/// Moves toward 1 while the achievement view is on and toward 0 while it is off; Update eases it
/// into achievSwapTimerOffset.
/// </summary>
public float achievSwapTimer=0;
public float achievSwapTimerSpeed=0;
public float achievSwapTimerOffset=0;
public bool achievSwapTimerOn=false;
/// <summary>
/// achieveOn and achieveOff are one-shot requests that Update clears as soon as it applies them.
/// </summary>
public bool achieveOn=false;
public bool achieveOff=false;
public CartBehav cart;
/// <summary>
/// Flips every half second and alternates the unaffordable button between BUY2 and BUY3.
/// </summary>
public bool mig = false;
public SlideButtonManager sbm;
public AtlasButtons ab;
public Database data;
public TutorialScreens tuts;
public Save save;
private MetaConfig metaConfig;        
public bool fotoOff;
	/// <summary>
	/// A name that finds no object makes GameObject.Find return null, and the GetComponent call
	/// then throws. The particle and the photo animation are stopped so that neither plays before
	/// the panel is used.
	/// </summary>
	void Awake() {
        metaConfig = GameObject.Find("MetaConfig").GetComponent<MetaConfig>();
        grad = GameObject.Find("gradientMain").GetComponent<GradientFadeScript>();
        cart = GameObject.Find("CartContainer").GetComponent<CartBehav>();
        shop = GameObject.Find("ScriptContainer").GetComponent<Shop>();
        sbm = GameObject.Find("ButtonManager").GetComponent<SlideButtonManager>();
        ab = GameObject.Find("AtlasButtons").GetComponent<AtlasButtons>();
        data = GameObject.Find("ScriptCartElementDatabase").GetComponent<Database>();
		tuts = GameObject.Find("TutorialScreens").GetComponent<TutorialScreens>();

		save = GameObject.Find("Save").GetComponent<Save>();

        buyParticle.Stop();
        FOTO.GetComponent<Animation>().Stop();
    }

    /// <summary>
    /// Records each flare's rest position and scale, then shrinks the flare to zero so it stays
    /// invisible until Update scales it by startTimerBUY.
    /// </summary>
    public void InitFlare()
    {
        for(int i = 0; i < 3; i++)
        {
            fB[i].startPos = fB[i].flare.transform.position;
            fB[i].startScale = fB[i].flare.transform.localScale;
			fB[i].flare.transform.localScale=Vector3.zero;
        }
    }
    /// <summary>
    /// Unity runs this before the first Update, so SIN and the rest positions exist before anything
    /// is moved.
    /// </summary>
    void Start()
    { 
        SIN = GameObject.Find("ScriptCartElementDatabase").GetComponent<TrigonometricManager>(); 

        startPositions[0] = muney.transform.position;
        startPositions[1] = stars.transform.position;
        startPositions[2] = star.transform.position;
        startPositions[3] = dollar.transform.position;
        startPositions[4] = muney2.transform.position;

        BUYItemsSTART = new Vector3[BUYItems.Length];
        for (int i = 0; i < BUYItems.Length; i++)
        {
            BUYItemsSTART[i] = BUYItems[i].transform.position;
        }
        InitFlare();
    }

	/// <summary>
	/// starsNumber is ignored. muney shows the argument, while muney2 shows localSave.money through
	/// ShowCash, so the two displays can differ.
	/// </summary>
	public void TickNumbers (long muneyNumber, int starsNumber){  
	
		muney.text=""+muneyNumber;
		muney2EasyFont.Text=ShowCash();

	}
	
	void OnGUI () {  


        GUI.depth = 80;

        // The sign slides in from the left: with a timer of 1.5 the value normalises to 0.5 before
        // easing, and greyOffset = (1 - eased) * half the screen width, which reaches 0 once fully
        // eased.
        Vector2 SignPosition = new Vector2(Screen.width *  0.022f, Screen.height * 0.776f);
        float signSize = Screen.width * 0.13f;
        currentElementFancyOffset = Mathf.Clamp(timerOfCurrentElement, 0, 3f);
        currentElementFancyOffset /= 3;
        currentElementFancyOffset = SIN.GetSIN(currentElementFancyOffset,6);
        float greyOffset = (1- currentElementFancyOffset)*(Screen.width /2);
        GUI.Box(new Rect(SignPosition.x-greyOffset,SignPosition.y,signSize*2,signSize), FancySigns[selectedCart], style[7]);
        // Widened to long so the price compares directly against the long money balance.
        long price=thePrice;
        long muneyBank=cart.localSave.money;

        if (buyIson) {
            
			Texture2D myButtontexture=BUY1;
			// Elements 40 to 45 map to achievements 27 to 32 (for example 43 - 40 + 27 = 30); BUY6
			// is used when that score is positive and no greater than the element's tankFuel.
			if(theElement>=40 && theElement<=45 && save.achievements[theElement-40+27].score<=data.databaseAsset.cartElementArray[theElement].tankFuel && save.achievements[theElement-40+27].score>0){
				myButtontexture=BUY6;
			}
			
            // Affordable case; otherwise the else branch draws a button that does nothing on
            // click.
            if (price <= muneyBank)
            {
                // Make the first button.
				if (GUI.Button(new Rect(BuyButtonParams.x * Screen.width - Screen.width / 2* Mathf.Clamp(1 - SIN.GetSIN(startTimerBUY,31),0,1)- Screen.width / 2*achievSwapTimerOffset,  BuyButtonParams.y * Screen.height, BuyButtonParams.z * Screen.width, BuyButtonParams.w * Screen.height), myButtontexture, (!achievSwapTimerOn) ? style[0]:style[1]))
				{
					if(!freeze)
                    {
                        FOTO.GetComponent<Animation>().Play("leave"); 
                        buyIson = false;

						// Elements up to 60 or from 83 are selected outright; 71 to 81 lower their
						// stored state by one; 61 to 70 and 82 are only paid for.
						if (theElement <= 60 || theElement >= 83) {
							
							cart.localSave.SuccessfullySelect(theElement);
						} else {
							if (theElement >= 71 && theElement <= 81) {
									save.cartElementStates [theElement] -= 1;
									save.SetBlinkingStateForObjectsThatAreBuyable ();
							}
						}
						// With 500 money and a price of 120, 380 is written back.
						muneyBank -= price;
						cart.localSave.money = muneyBank;

						if (theElement == 40) {
							save.achievements [27].score = data.databaseAsset.cartElementArray [40].tankFuel;
						}
						if (theElement == 41) {
							save.achievements [28].score = data.databaseAsset.cartElementArray [41].tankFuel;
						}
						if (theElement == 42) {
							save.achievements [29].score = data.databaseAsset.cartElementArray [42].tankFuel;
						}
						if (theElement == 43) {
							save.achievements [30].score = data.databaseAsset.cartElementArray [43].tankFuel;
						}
						if (theElement == 44) {
							save.achievements [31].score = data.databaseAsset.cartElementArray [44].tankFuel;
						}
						if (theElement == 45) {
							save.achievements [32].score = data.databaseAsset.cartElementArray [45].tankFuel;
						}

						// Achievement 12 accumulates all cash spent here.
						cart.localSave.achievements[12].score += (int)(price);
						// Re-syncs the shop's mirror after the element states change.
						shop.CartElementMirrorPopulate(cart.localSave.cartElementStates);
                        buyParticle.Play();
                        grad.FadeInQuick();

						muney.text=cart.localSave.money.ToString();
						muney2EasyFont.Text=ShowCash();
                    }
                    // Runs on every click, frozen or not.
                    save.SetBlinkingStateForObjectsThatAreBuyable();
				}
            }
			else
			{
			if (GUI.Button(new Rect(BuyButtonParams.x * Screen.width - Screen.width * Mathf.Clamp(1 - SIN.GetSIN(startTimerBUY,31),0,1) - Screen.width *achievSwapTimerOffset,  BuyButtonParams.y * Screen.height, BuyButtonParams.z * Screen.width, BuyButtonParams.w * Screen.height), (mig ? BUY2:BUY3), style[1]))
			{
			}
			}

        }

        afterLeaveShopGuiTimer += Time.deltaTime;

        //  ACHIEVMENT

		int Xbegin=(int)(Screen.width *Mathf.Clamp(1 - SIN.GetSIN(startTimerBUY,31),0,1)- Screen.width * achievSwapTimerOffset);
		// Xbasic slides the progress bar by the eased achievement offset; XReverce is the reverse
		// slide.
		int Xbasic=(int)(Screen.width *Mathf.Clamp(1 - SIN.GetSIN(achievSwapTimerOffset,31),0,1));
		int XReverce=(int)(Screen.width *Mathf.Clamp(SIN.GetSIN(achievSwapTimerOffset,21),0,1));
		
		Texture2D achTex;
		// achievmentNumber is 1-based with 0 meaning none; the icon index is clamped to 0..16.
		int achievementNumber=data.databaseAsset.cartElementArray[theElement].achievmentNumber;
		achTex=ab.tc[0].piece[Mathf.Clamp(achievementNumber-1,0,16)];
		
		if(achievSwapTimerOn){
		  
		  if(data.databaseAsset.cartElementArray[theElement].achievmentNumber>0){
		  
		  			int achievementIndex = data.databaseAsset.cartElementArray[theElement].achievmentNumber;
							achievementIndex--;

				// The test reads save.achievements; a finished achievement gets a BUY4 button that
				// selects the element without charging money.
				if(save.achievements[achievementIndex].score>=save.achievements[achievementIndex].maxScore){
				
		  				if (GUI.Button(new Rect(BuyButtonParams.x * Screen.width - Screen.width  *Mathf.Clamp(1 - SIN.GetSIN(startTimerBUY,31),0,1),  BuyButtonParams.y * Screen.height, BuyButtonParams.z * Screen.width, BuyButtonParams.w * Screen.height), BUY4, style[0]))
						{
							if(!freeze)
							{
								FOTO.GetComponent<Animation>().Play("leave"); 
								buyIson = false;
								
								cart.localSave.SuccessfullySelect(theElement);
								
								shop.CartElementMirrorPopulate(cart.localSave.cartElementStates);
								buyParticle.Play();
								grad.FadeInQuick();
							}
				
						}

				}else{
				
					// The rounded right border is applied only above 10 percent, where the fill is
					// wide enough to hold it.
					int thresholdSmall=10;
			style[4].border.right=0;
			// Reads cart.localSave.achievements rather than save. A score of 30 out of 120 gives
			// 0.25, which yields 25 and "25% Unlocked".
			int percent=(int)(100f*Mathf.Clamp((cart.localSave.achievements[data.databaseAsset.cartElementArray[theElement].achievmentNumber-1].score/cart.localSave.achievements[data.databaseAsset.cartElementArray[theElement].achievmentNumber-1].maxScore),0,1));
			string text = ""+percent+"% Unlocked";
			if(percent>thresholdSmall){
			style[4].border.right=16;
			}

		  			int SizeX=(int)(achIconParams.x*Screen.width);
		  			int SizeY=(int)(achIconParams.y*Screen.height);
					int ccs=(SizeX+SizeY)/2;

					// Make a background box
								int barSlideOffset=(achievSwapTimerOn)?Xbasic:XReverce;
				// Draws three stacked buttons with no click action: a full-width background, a
				// fill scaled by percent (style 7 at 5 percent or less), and the text label.
				if (GUI.Button(new Rect( barParams.x * Screen.width- barSlideOffset,  barParams.y * Screen.height, barParams.z * Screen.width, barParams.w * Screen.height)," ", style[5]))
					{
					}
				
				if (GUI.Button(new Rect( barParams.x * Screen.width-barSlideOffset,  barParams.y * Screen.height, barParams.z * Screen.width*(percent/100f), barParams.w * Screen.height)," ", (percent>5) ?style[4]:style[7]))
					{
					}
				if (GUI.Button(new Rect( barParams.x * Screen.width-barSlideOffset,  barParams.y * Screen.height, barParams.z * Screen.width, barParams.w * Screen.height),text, style[7]))
					{
					}
				}
			}
		}
    }

	/// <summary>
	/// Restarts the sign slide-in; while the buy panel is open the sign index is forced to 0.
	/// </summary>
	public void ResetTimerOfCurrentSelection(int currentSelection)
	{
		timerOfCurrentElement = 0f;
		afterLeaveShopGuiTimer=0f;/// little stop between lasts animation
		
		if(!buyIson)
		selectedCart = currentSelection;
		else
		selectedCart = 0;
	}
	
	public string ShowCash(){
              
                        return cart.localSave.money.ToString() + " $";
	}

    // Update is called once per frame
    void Update()
    {
        browseTimer-= Time.deltaTime;
        if (browseTimer < -0.1f)
        {
            browseTimer = 10000f;
        }
		
		// Runs once per change of theElement. The change is recorded even when startTimer is 2 or
		// less, so in that case the tutorial text is skipped rather than delayed.
		if(oldSelectedCart!=theElement){
		if(startTimer>2){
		
		if(achievSwapTimerOn){
		  if(data.databaseAsset.cartElementArray[theElement].achievmentNumber>0){
		  
		  			int achievementIndex = data.databaseAsset.cartElementArray[theElement].achievmentNumber;
							achievementIndex--;
					if(save.achievements[achievementIndex].score<save.achievements[achievementIndex].maxScore){
		  				// Tutorial entries for achievements begin 16 past the achievement number.
		  				tuts.DisplayText(true,data.databaseAsset.cartElementArray[theElement].achievmentNumber+16,TutorialScreens.menuState.inStore);
						Texture2D achTex;
						int achievementNumber=data.databaseAsset.cartElementArray[theElement].achievmentNumber;
						achTex=ab.tc[0].piece[Mathf.Clamp(achievementNumber-1,0,16)];
						
						// Converts to 0-based; 15 and 11 (achievements 16 and 12) are passed as
						// notcost.
						achievementNumber--;
						
						bool notcost=false;
						if(achievementNumber==15 || achievementNumber==11){
						notcost=true;
						}
						
						cart.IncjetAchievmentDataToMainAchievButton(achievementNumber,notcost);// only for spacific achievments

					}
		  }
		}
		}
		oldSelectedCart=theElement;
		}
		

        // startTimerBUY is reset while the panel is closed, so each reopening replays the slide-in
        // from the start.
        if (buyIson)
        {
            leaveTimerBUY = 0;
            startTimerBUY += Time.deltaTime;
			cart.tutorialTimers[5] += Time.deltaTime;
        }
        else
        {
			cart.tutorialTimers[5] = 0;
            timerOfCurrentElement += Time.deltaTime;
            startTimerBUY = 0;
            leaveTimerBUY += Time.deltaTime;
        }


        // Parity of the half-second count: at 0.3 s the count is 0, giving true; at 0.7 s it is 1,
        // giving false.
        if ((int)(Time.realtimeSinceStartup * 2) % 2 == 0)
            mig = true;
        else
            mig = false;
        
        // Starting the swap from 0 and hiding the price lets the achievement view slide in;
        // achieveOff starts from 1 and goes back the other way.
        if(achieveOn){
			
			achieveOn=false;
			
        	achievSwapTimer=0;
        	achievSwapTimerOn=true;
			sbm.batch[13].isOn=true;
        	
        	buyPriceIson=false;
        }
        if(achieveOff){
        	
			achieveOff=false;
        	
        	achievSwapTimer=1;
        	achievSwapTimerOn=false;
			sbm.batch[13].isOn=false;
        	
        	buyPriceIson=true;
        }
        // The raw timer is not clamped here and keeps moving past 0 and 1; only the eased value
        // below is clamped.
        if(achievSwapTimerOn){
        	achievSwapTimer+=Time.deltaTime*achievSwapTimerSpeed;
        }else{
        	achievSwapTimer-=Time.deltaTime*achievSwapTimerSpeed;
        	buyPriceIson=true;
        }
			
				achievSwapTimerOffset=SIN.GetSIN(Mathf.Clamp(achievSwapTimer
, 0, 1),35);
        
        Vector3 fromLeft = offset * Mathf.Clamp(1 - SIN.GetSIN(startTimer,31), 0, 1);
        Vector3 toLeft = offset * Mathf.Clamp(1 - SIN.GetSIN(leaveTimer,31), 0, 1);
        // While ison, the offset shrinks as startTimer grows; otherwise it grows with leaveTimer,
        // pushing the items back out.
        if (ison)
        {
			cart.tutorialTimers[4] += Time.deltaTime;
            leaveTimer = 0;
            startTimer += Time.deltaTime;
            muney.transform.position = startPositions[0] + offset * Mathf.Clamp(1 - SIN.GetSIN(startTimer,31), 0, 1);
            muney2.transform.position = startPositions[4] + offset3D * Mathf.Clamp(1 - SIN.GetSIN(startTimer,31), 0, 1);
            dollar.transform.position = startPositions[3] + offset * Mathf.Clamp(1 - SIN.GetSIN(startTimer,31), 0, 1);
        }
        else
        {
			cart.tutorialTimers[4] = 0;
            startTimer = 0;
            leaveTimer += Time.deltaTime;
            muney.transform.position = startPositions[0] + offset * Mathf.Clamp(SIN.GetSIN(leaveTimer,31), 0, 1);
            muney2.transform.position = startPositions[4] + offset3D * Mathf.Clamp(SIN.GetSIN(leaveTimer,31), 0, 1);
            dollar.transform.position = startPositions[3] + offset * Mathf.Clamp(SIN.GetSIN(leaveTimer,31), 0, 1);
        }

        if (buyPriceIson)
        {

            if (!BUYItems[0].GetComponent<GUITexture>().enabled && Time.timeSinceLevelLoad > 1)
            {

                BUYItems[0].GetComponent<GUITexture>().enabled = true;
                BUYItems[1].GetComponent<GUIText>().enabled = true;
                dollar.GetComponent<GUITexture>().enabled = true;
                muney.GetComponent<GUIText>().enabled = true;

                muney2EasyFont.GetComponent<Renderer>().enabled = true;

            }

        }
        else if (BUYItems[0].GetComponent<GUITexture>().enabled)
        {
            BUYItems[0].GetComponent<GUITexture>().enabled = false;
            BUYItems[1].GetComponent<GUIText>().enabled = false;
            dollar.GetComponent<GUITexture>().enabled = false;
            muney.GetComponent<GUIText>().enabled = false;
            muney2EasyFont.GetComponent<Renderer>().enabled = false;
        }


        // While the panel is open leaveTimerBUY stays 0, so the flares remain at startPos and only
        // grow in scale.
        if (buyIson)
        {// basic transitions
            for (int i = 0; i < BUYItems.Length; i++)
            {
                BUYItems[i].transform.position = BUYItemsSTART[i] + offsetsBUY[i] * Mathf.Clamp(1 - SIN.GetSIN(startTimerBUY,31), 0, 1);
            }
            for (int i = 0; i < 3; i++)
            {
                fB[i].flare.transform.localScale = Mathf.Clamp(SIN.GetSIN(startTimerBUY,31), 0, 1) * fB[i].startScale;
                fB[i].flare.transform.position = Mathf.Clamp(SIN.GetSIN(leaveTimerBUY,31), 0, 1) * fB[i].offset + fB[i].startPos;
            }
        }
        else
        {
            // Closing the panel also forces the achievement view off; items are pushed out by the
            // leave easing plus any remaining achievement offset.
            sbm.batch[13].isOn = false;
            achievSwapTimerOn = false;

            for (int i = 0; i < BUYItems.Length; i++)
            {
                BUYItems[i].transform.position = BUYItemsSTART[i] + ((offsetsBUY[i] * Mathf.Clamp(SIN.GetSIN(leaveTimerBUY, 31), 0, 1)) + (offsetsBUY[i] * achievSwapTimerOffset));
            }
            for (int i = 0; i < 3; i++)
            {
                fB[i].flare.transform.localScale = Mathf.Clamp(1 - SIN.GetSIN(leaveTimerBUY,31), 0, 1) * fB[i].startScale;
                fB[i].flare.transform.position = Mathf.Clamp(SIN.GetSIN(leaveTimerBUY,31), 0, 1) * fB[i].offset + fB[i].startPos;
            }
        }

        // The photo is hidden one second after the panel closes.
        if (leaveTimerBUY > 1)
        {
            if (fotoSkin.GetComponent<Renderer>().enabled)
            {
                fotoSkin.GetComponent<Renderer>().enabled = false;
            }
        }

        // Within the first half second after closing, this plays "leave" if the photo is visible
        // and neither "leave" nor "stock" is playing, covering closes that did not go through a
        // buy button.
        if (leaveTimerBUY > 0 && leaveTimerBUY < 0.5f)
        {
            if (fotoSkin.GetComponent<Renderer>().enabled && !FOTO.GetComponent<Animation>().IsPlaying("leave") && !FOTO.GetComponent<Animation>().IsPlaying("stock") )
            {

                FOTO.GetComponent<Animation>().Play("leave");
                grad.FadeInQuick();
            }
        }


        if (Time.timeSinceLevelLoad < 1)
        {


            BUYItems[0].GetComponent<GUITexture>().enabled = false;
            BUYItems[1].GetComponent<GUIText>().enabled = false;
            dollar.GetComponent<GUITexture>().enabled = false;
            muney.GetComponent<GUIText>().enabled = false;
            muney2EasyFont.GetComponent<Renderer>().enabled = false;
            BUYItems[3].GetComponent<GUITexture>().enabled = false;


        }
        else
        {
            // After the first second, sign item 3 is shown only while cart.jumpStage is below 2.
            if (cart.jumpStage < 2 )
            {
                if (!BUYItems[3].GetComponent<GUITexture>().enabled)
                    BUYItems[3].GetComponent<GUITexture>().enabled = true;

            }
            else
            {
                if (BUYItems[3].GetComponent<GUITexture>().enabled)
                    BUYItems[3].GetComponent<GUITexture>().enabled = false;


            }
        }
    }


	public void GotoSHOP(int numberOfCartElement,int price,int starPrice){
		
		
		// The int cast truncates: 99 * 0.5 = 49.5 becomes 49.
		price=(int)(price*cart.multipliers.cartElementPrice);
		bool showStarPrice=false;
		
		BUYItems[3].GetComponent<GUITexture>().texture=FancySigns[numberOfCartElement];
		// States below 13 clear the overlay, and 13 to 19 map to FancySigns 61 to 63; any other
		// state leaves the previous texture in place.
		if(save.cartElementStates[numberOfCartElement]<13){
			BUYItems[4].GetComponent<GUITexture>().texture=null;
		}else if(save.cartElementStates[numberOfCartElement]==19 || save.cartElementStates[numberOfCartElement]==18){
			BUYItems[4].GetComponent<GUITexture>().texture=FancySigns[61];
		}else if(save.cartElementStates[numberOfCartElement]==17 || save.cartElementStates[numberOfCartElement]==16){
			BUYItems[4].GetComponent<GUITexture>().texture=FancySigns[62];
		}else if(save.cartElementStates[numberOfCartElement]==15 || save.cartElementStates[numberOfCartElement]==14){
			BUYItems[4].GetComponent<GUITexture>().texture=FancySigns[63];
		}else if(save.cartElementStates[numberOfCartElement]==13){
			BUYItems[4].GetComponent<GUITexture>().texture=FancySigns[63];
		}
		
		// A fresh open (startTimerBUY under 0.1) plays "enter" and fades; an already open panel
		// plays "shake" for the new element.
		if(startTimerBUY<0.1f){
		FOTO.GetComponent<Animation>().Play("enter");
		grad. FadeOut2();
		}else{
		FOTO.GetComponent<Animation>().Stop();
		FOTO.GetComponent<Animation>().Play("shake");
		}
		fotoSkin.GetComponent<Renderer>().enabled = true;
		leaveTimerBUY = 0;
		// The renderer needs at least two shared materials; slot 1 receives the element's photo.
		fotoSkin.GetComponent<Renderer>().sharedMaterials[1].SetTexture("_MainTex", polaroidPhotos[numberOfCartElement]);

		fotoSkin.GetComponent<Renderer>().enabled = true;
		thePrice=price;
		theStarPrice=starPrice;
		theElement=numberOfCartElement;
		// The price label is left untouched while the achievement view is shown.
		if(!achievSwapTimerOn){
		BUYItems[0].GetComponent<GUITexture>().texture = yellowPriceIcon[(showStarPrice)?0:1];
		BUYItems[1].GetComponent<GUIText>().text=(showStarPrice)?theStarPrice.ToString():thePrice.ToString();
		}

    }
	
	public void PlayLeaveFOTO(){
	
	
	}
}

/// <summary>
/// Pairs a normal texture with its greyed version, serializable so both can be set in the
/// inspector.
/// </summary>
[System.Serializable]
public class GreyedOutTexture
{
    public Texture2D main;
    public Texture2D grey;
}
/// <summary>
/// InitFlare fills startPos and startScale; Update adds offset scaled by the eased leave timer.
/// </summary>
[System.Serializable]
public class FlareObject
{
    public Vector3 startPos, startScale;
    public GameObject flare;
    public Vector3 offset;
}
