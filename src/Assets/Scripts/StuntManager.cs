/*
 * Runs the character's airborne stunt routine. Each frame it reads the button order code from
 * SlideButtonManager, starts or ends the matching stunt animations, sets stuntState, arms a
 * cooldown after which the next button batch is switched on, and stashes one-time points scaled by
 * the stunt's upgrade level. Upgrade levels come from save.cartElementStates 71 to 81 through
 * DetermineStuntLevelFromCartElement and feed both the StuntSpeeds timing values and the
 * multiplier bonuses. SUM rebuilds points and pointMultipier from scratch each frame out of the
 * stashes, the per-stunt running sums and the cart's hops and flips, so those inputs hold the real
 * score state rather than points itself. Combo rewards from StuntSuperHot arrive through
 * CheckReturnValue, and NumberParticleManager pops up score gains at an interval while jumpStage
 * is 5.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class StuntManager : MonoBehaviour {

	//the score algoritm
	public float pointsNoMultiplier;	
	public int wheelDistanceDivider;
	/// <summary>
	/// Not driven by Unity here: Awake calls its Start and Update calls its Update every frame, so
	/// its timing depends on this component being enabled.
	/// </summary>
	public StuntSuperHot stuntSuperHot;
	public StuntMemory stuntMemo;
	/// <summary>
	/// Inspector toggle: when set, the next Update passes one random stunt number from 0 to 10 to
	/// stuntMemo.UpdateStunts and clears the flag, so it fires once per tick.
	/// </summary>
	public bool debug;
	/// <summary>
	/// When true, the next score popup is swallowed: oldScore catches up to points without spawning
	/// a number, then the flag clears.
	/// </summary>
	public bool ignoreOldJustOnce;
	/// <summary>
	/// Needs at least 22 entries, because UpdateStuntspeedData writes indices 0 to 21 by hand; the
	/// m-prefixed fields are derived from the base values each frame and are what the order
	/// handlers mostly read.
	/// </summary>
	public StuntSpeeds[] stuntSpeeds;
	/// <summary>
	/// Points value last shown by a popup; the difference points - oldScore is what
	/// NumberParticleManager displays.
	/// </summary>
	public float oldScore;
	/// <summary>
	/// Added straight onto pointMultipier in SUM; it grows only while the stuntIstuntH loop plays,
	/// and ResetPoints does not clear it.
	/// </summary>
	public float multipierStash;
	/// <summary>
	/// Sum of one-time stunt-start points, added before the multiplier in SUM; ResetPoints does not
	/// clear it.
	/// </summary>
	public float pointStash;
	/// <summary>
	/// Time of the last popup check; CheckReturnValue sets it to 0 so the next check runs as soon
	/// as Time.time reaches oldInterval.
	/// </summary>
	public float oldtime;
	public float oldInterval;
	public TextMesh multipierText;
	/// <summary>
	/// Index 0 is scaled by flips, 1 by hops, 2 by size, and 3 to 6 by groups of stunts; .score
	/// adds to the multiplier and .score2 adds flat points.
	/// </summary>
	public NamedValue[] multiplierRise;
	public Stats stats;
	public SoundManager sm;
	private NumberParticleManager npm;
  	public bool stuntsOn;
  	/// <summary>
  	/// Set by outside code; when set, the next Update wipes the StuntSuperHot combo and acrobatic
  	/// score, ticks menu sign 26 and clears the flag.
  	/// </summary>
  	public bool sloppy;
  	public float stuntReturnTimer;
	/// <summary>
	/// Set only by UpdateTurning, from the swipe rotation magnitude.
	/// </summary>
	public bool isTurning;
	public float stuntScore;
	public float stuntScoreMultiplied;
	private SlideButtonManager bttns;
	private CartBehav cBeh;
	private Save save;	
	public GameObject character;	
	//the cooldown for preventing bangbang and assuring animation playback
	public float cooldown;
	//on or off trigger
	public bool stuntOn;
	/// <summary>
	/// Once it is above zero it counts up by frame time; it never starts counting on its own.
	/// </summary>
	public float StuntStopTimer;
	//order to prevent two stunts at the same time
	public int orderNo;
	//determines stunt type
	public int stuntState;
	/// <summary>
	/// Rebuilt by SUM each frame, so writes from elsewhere last only until the next SUM.
	/// </summary>
	public float points;
	/// <summary>
	/// Holds the value truncated to one decimal for display after SUM; the score itself is
	/// multiplied before truncation.
	/// </summary>
	public float pointMultipier;
	//fpr stunts done only once - one press etc
	public float pointsGotOnce;
	//that which makes you versatile - adds multiplier
	public float versatile;
	/// <summary>
	/// Latch so the versatility achievement is credited once between ResetPoints calls.
	/// </summary>
	private bool versatileScored;
	public float versatileMultiplier = 0.3f;
	//multipliers used by stunts
	public float hopsFinesseMultipier = 2f;
	public float flipsFinesseMultipier = 1.2f;

	public float hopsPrice = 10f;
	public float flipsPrice = 6f;

    //sum of all scores, should be for drawing
	public float[] pointsForStuntsSum;	
	//points for stunts acquired once, as press is done, stunt number - (points, multiplier)
	public Vector3[] pointsForStuntsOnce;
	public Vector3[] multiplierForStuntsOnce;
	//stunt's gains per second
	public float[] pointsForStuntsConstant;
	/// <summary>
	/// Per-stuntState aerodynamic input: positive values go to the cart's forward input, negative
	/// values (negated) to its side input.
	/// </summary>
	public float[] AreodynamicFlatForStuntsConstant;
	public float[] stuntTimes;

	//animations
  	private CharAnim CA;
  	private MenuItems menuItems;
	/// <summary>
	/// Batch index to switch on when the current cooldown runs out; each order handler sets it to
	/// the buttons that may follow its stunt.
	/// </summary>
	public int orderedBatch;
	public int comb = 56;
	// Use this for initialization

	void Awake () {
		// Resolves every collaborator by scene object name, so renaming any of these objects makes
		// the matching GetComponent call throw on a null reference.
		bttns = GameObject.Find ("ButtonManager").GetComponent<SlideButtonManager> ();
		cBeh = GameObject.Find ("CartContainer").GetComponent<CartBehav> ();
		save = GameObject.Find ("Save").GetComponent<Save> ();
		CA = GameObject.Find ("girl03").GetComponent<CharAnim> ();
		menuItems = GameObject.Find ("MenuItems").GetComponent<MenuItems> ();
		stats = GameObject.Find ("ScriptContainer").GetComponent<Stats> ();
		
		// One running sum per stunt slot, sized like pointsForStuntsOnce; SUM and the achievement
		// check read indices up to 12, so the inspector array needs at least 13 entries.
		pointsForStuntsSum = new float[pointsForStuntsOnce.Length];

		multipierText = GameObject.Find ("Multipier3DText").GetComponent<TextMesh> ();
		sm = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		npm = GameObject.Find ("NumberParticleManager").GetComponent<NumberParticleManager> ();

		// StuntSuperHot and StuntMemory get their setup from here because they are driven manually
		// rather than by Unity.
		stuntSuperHot.Start();
		stuntMemo.Awake();
	}

	/// <summary>
	/// Hides the slide button of each stunt whose cart element state is 18 or more and shows it
	/// otherwise; elements 71 to 81 map to buttons 0, 3, 4, 5, 6, 16, 20, 18, 10, 23 and 24 in that
	/// order, so the button indices are not sequential.
	/// </summary>
	public void ManageStuntButtonsVis(){

		//stunt A
		if (save.cartElementStates [71] >= 18) {
			bttns.slideButtons [0].hidden = true;
		} else {
			bttns.slideButtons [0].hidden = false;
		}
		//stunt B
		if (save.cartElementStates [72] >= 18) {
			bttns.slideButtons [3].hidden = true;
		} else {
			bttns.slideButtons [3].hidden = false;
		}
		//stunt C
		if (save.cartElementStates [73] >= 18) {
			bttns.slideButtons [4].hidden = true;
		} else {
			bttns.slideButtons [4].hidden = false;
		}
		//stunt D
		if (save.cartElementStates [74] >= 18) {
			bttns.slideButtons [5].hidden = true;
		} else {
			bttns.slideButtons [5].hidden = false;
		}
		//stunt E
		if (save.cartElementStates [75] >= 18) {
			bttns.slideButtons [6].hidden = true;
		} else {
			bttns.slideButtons [6].hidden = false;
		}
		//stunt F
		if (save.cartElementStates [76] >= 18) {
			bttns.slideButtons [16].hidden = true;
		} else {
			bttns.slideButtons [16].hidden = false;
		}
		//stunt G
		if (save.cartElementStates [77] >= 18) {
			bttns.slideButtons [20].hidden = true;
		} else {
			bttns.slideButtons [20].hidden = false;
		}
		//stunt H
		if (save.cartElementStates [78] >= 18) {
			bttns.slideButtons [18].hidden = true;
		} else {
			bttns.slideButtons [18].hidden = false;
		}
		//stunt I
		if (save.cartElementStates [79] >= 18) {
			bttns.slideButtons [10].hidden = true;
		} else {
			bttns.slideButtons [10].hidden = false;
		}
		//stunt J
		if (save.cartElementStates [80] >= 18) {
			bttns.slideButtons [23].hidden = true;
		} else {
			bttns.slideButtons [23].hidden = false;
		}
		//stunt K
		if (save.cartElementStates [81] >= 18) {
			bttns.slideButtons [24].hidden = true;
		} else {
			bttns.slideButtons [24].hidden = false;
		}

	}

	/// <summary>
	/// Maps a cart element state to an upgrade level, where a lower state means a higher level: 18
	/// to 20 give 0, 16 and 17 give 1, 14 and 15 give 2, and 13 gives 3. Any other value, including
	/// states below 13, falls to the default of 0.
	/// </summary>
	public int DetermineStuntLevelFromCartElement(int cartElementState){
		switch (cartElementState) {
		case(20):
			return 0;
			break;
		case(19):
			return 0;
			break;
		case(18):
			return 0;
			break;
		case(17):
			return 1;
			break;
		case(16):
			return 1;
			break;
		case(15):
			return 2;
			break;
		case(14):
			return 2;
			break;
		case(13):
			return 3;
			break;
		default:
			return 0;
			break;
		}
	}

	public int DetermineStuntLevelFromStuntNumber(int number){
		// Stunt numbers 0 to 10 sit at cart elements 71 to 81; for example stunt 10 reads
		// cartElementStates[81].
		number += 71;
		return DetermineStuntLevelFromCartElement (save.cartElementStates [number]);
	}

	/// <summary>
	/// Runs every frame from Update. Pairs of stuntSpeeds entries share one cart element because a
	/// stunt's start and end moves upgrade together; for example entries 0 and 1 both read element
	/// 71.
	/// </summary>
	public void UpdateStuntspeedData(){
		stuntSpeeds [0].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [71]);
		stuntSpeeds [1].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [71]);
		stuntSpeeds [2].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [72]);
		stuntSpeeds [3].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [73]);
		stuntSpeeds [4].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [74]);
		stuntSpeeds [5].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [72]);
		stuntSpeeds [6].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [73]);
		stuntSpeeds [7].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [74]);
		stuntSpeeds [8].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [75]);
		stuntSpeeds [9].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [75]);
		stuntSpeeds [10].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [76]);
		stuntSpeeds [11].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [77]);
		stuntSpeeds [12].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [77]);
		stuntSpeeds [13].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [76]);
		stuntSpeeds [14].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [78]);
		stuntSpeeds [15].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [78]);
		stuntSpeeds [16].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [79]);
		stuntSpeeds [17].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [79]);
		stuntSpeeds [18].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [80]);
		stuntSpeeds [19].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [81]);
		stuntSpeeds [20].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [80]);
		stuntSpeeds [21].mLevel = DetermineStuntLevelFromCartElement (save.cartElementStates [81]);

		// Level 1, 2 or 3 picks the x, y or z component of the multipliers. Example: animSpeed 1,
		// cooldown 0.5 and multiplier.y 2 at level 2 give mAnimSpeed 0.5 and mCooldown 1, with
		// mContSpeed = constantSpeed * constMultiplier.y.
		for (int i = 0; i < stuntSpeeds.Length; i++) {
			switch (stuntSpeeds [i].mLevel) {
			// Level 0 leaves the m-values untouched, so they keep whatever they last held.
			case(0):
				break;
			case(1):
				stuntSpeeds[i].mAnimSpeed = stuntSpeeds [i].animSpeed / stuntSpeeds [i].multiplier.x;
				stuntSpeeds[i].mContSpeed = stuntSpeeds [i].constantSpeed * stuntSpeeds [i].constMultiplier.x;
				stuntSpeeds[i].mCooldown = stuntSpeeds [i].cooldown * stuntSpeeds [i].multiplier.x;
				break;
			case(2):
				stuntSpeeds[i].mAnimSpeed = stuntSpeeds [i].animSpeed / stuntSpeeds [i].multiplier.y;
				stuntSpeeds[i].mContSpeed = stuntSpeeds [i].constantSpeed * stuntSpeeds [i].constMultiplier.y;
				stuntSpeeds[i].mCooldown = stuntSpeeds [i].cooldown * stuntSpeeds [i].multiplier.y;
				break;
			case(3):
				stuntSpeeds[i].mAnimSpeed = stuntSpeeds [i].animSpeed / stuntSpeeds [i].multiplier.z;
				stuntSpeeds[i].mContSpeed = stuntSpeeds [i].constantSpeed * stuntSpeeds [i].constMultiplier.z;
				stuntSpeeds[i].mCooldown = stuntSpeeds [i].cooldown * stuntSpeeds [i].multiplier.z;
				break;
			}
		}
	}

	/// <summary>
	/// Clears the per-run score state and the running sums; pointStash and multipierStash are left
	/// as they are.
	/// </summary>
	public void ResetPoints(){
		points = 0;
		oldScore = 0;
		pointMultipier = 1;
		pointsGotOnce=0;
		versatile = 0;
		versatileScored = false;
		ResetSum ();
	}

    /// <summary>
    /// Switches off the first 15 button batches, so bttns.batch must have at least that many.
    /// </summary>
    public void ResetStunts(){
    stuntState = 0;
   	for (int i = 0; i < 15; i++){
   		bttns.batch [i].isOn = false;
   	}
   	stuntOn = false;
    }
    public void ResetSum(){
			for (int i = 0; i < pointsForStuntsOnce.Length; i++) {
				pointsForStuntsSum [i] = 0;
			}
    }
	/// <summary>
	/// Recomputes points and pointMultipier from their inputs; called every frame from Update, so
	/// it must stay idempotent for unchanged inputs.
	/// </summary>
	public void SUM() {

		// This loop counts how many stunt slots have scored anything; the points it adds are
		// discarded by the reset below, so only the versatile count survives.
		versatile = 0;
		for (int i = 0; i < pointsForStuntsOnce.Length; i++) {
			if (pointsForStuntsSum [i] > 0) {
				versatile += 1;
			}
			points += pointsForStuntsSum [i];
		}
		float flips = cBeh.flipsAmount;
		float versatileness = versatileMultiplier * versatile;
		if (versatileness < 1f) {
			versatileness = 1f;
		}
		float hops = cBeh.hops;
		float size = 0;

		// Points are rebuilt from zero so each frame's total reflects the current inputs exactly
		// once.
		points = 0;

		points += pointsGotOnce;

		points += hops * multiplierRise[1].score2;
		points += flips * multiplierRise[0].score2;
		points += size * multiplierRise[2].score2;

		// Each running sum is truncated to a whole number before being added; 4.9 seconds' worth
		// of points counts as 4.
		for (int i = 0; i < pointsForStuntsSum.Length; i++) {
			points += (int)pointsForStuntsSum[i];
		}

		points += pointStash;

		// Multiplier starts at 1 and gains hops and flips scaled by multiplierRise[1] and [0];
		// size is always 0 here.
		pointMultipier = 1;

		pointMultipier += hops * multiplierRise[1].score;
		pointMultipier += flips * multiplierRise[0].score;
		pointMultipier += size * multiplierRise[2].score;

		// Each stunt that has scored adds a bonus scaled by its upgrade level: 1x at level 1, 1.8x
		// at level 2, 2.6x at level 3, nothing at level 0. Sum index k uses the level of stunt
		// number k - 1, and slot 12 gets no bonus.
		if (pointsForStuntsSum [1] > 0) {
			if (DetermineStuntLevelFromStuntNumber (0) == 1) {
				pointMultipier += multiplierRise [3].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (0) == 2) {
				pointMultipier += multiplierRise [3].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (0) == 3) {
				pointMultipier += multiplierRise [3].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [2] > 0) {
			if (DetermineStuntLevelFromStuntNumber (1) == 1) {
				pointMultipier += multiplierRise [3].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (1) == 2) {
				pointMultipier += multiplierRise [3].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (1) == 3) {
				pointMultipier += multiplierRise [3].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [3] > 0) {
			if (DetermineStuntLevelFromStuntNumber (2) == 1) {
				pointMultipier += multiplierRise [4].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (2) == 2) {
				pointMultipier += multiplierRise [4].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (2) == 3) {
				pointMultipier += multiplierRise [4].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [4] > 0) {
			if (DetermineStuntLevelFromStuntNumber (3) == 1) {
				pointMultipier += multiplierRise [5].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (3) == 2) {
				pointMultipier += multiplierRise [5].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (3) == 3) {
				pointMultipier += multiplierRise [5].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [5] > 0) {
			if (DetermineStuntLevelFromStuntNumber (4) == 1) {
				pointMultipier += multiplierRise [3].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (4) == 2) {
				pointMultipier += multiplierRise [3].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (4) == 3) {
				pointMultipier += multiplierRise [3].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [6] > 0) {
			if (DetermineStuntLevelFromStuntNumber (5) == 1) {
				pointMultipier += multiplierRise [4].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (5) == 2) {
				pointMultipier += multiplierRise [4].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (5) == 3) {
				pointMultipier += multiplierRise [4].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [7] > 0) {
			if (DetermineStuntLevelFromStuntNumber (6) == 1) {
				pointMultipier += multiplierRise [3].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (6) == 2) {
				pointMultipier += multiplierRise [3].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (6) == 3) {
				pointMultipier += multiplierRise [3].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [8] > 0) {
			if (DetermineStuntLevelFromStuntNumber (7) == 1) {
				pointMultipier += multiplierRise [5].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (7) == 2) {
				pointMultipier += multiplierRise [5].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (7) == 3) {
				pointMultipier += multiplierRise [5].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [9] > 0) {
			if (DetermineStuntLevelFromStuntNumber (8) == 1) {
				pointMultipier += multiplierRise [4].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (8) == 2) {
				pointMultipier += multiplierRise [4].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (8) == 3) {
				pointMultipier += multiplierRise [4].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [10] > 0) {
			if (DetermineStuntLevelFromStuntNumber (9) == 1) {
				pointMultipier += multiplierRise [6].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (9) == 2) {
				pointMultipier += multiplierRise [6].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (9) == 3) {
				pointMultipier += multiplierRise [6].score * 2.6f;
			} 
		}
		if (pointsForStuntsSum [11] > 0) {
			if (DetermineStuntLevelFromStuntNumber (10) == 1) {
				pointMultipier += multiplierRise [4].score * 1;
			} else if (DetermineStuntLevelFromStuntNumber (10) == 2) {
				pointMultipier += multiplierRise [4].score * 1.8f;
			} else if (DetermineStuntLevelFromStuntNumber (10) == 3) {
				pointMultipier += multiplierRise [4].score * 2.6f;
			} 
		}

		// Example: 2 hops with multiplierRise[1].score 0.1 and multipierStash 0.15 give a
		// multiplier of 1.35, so 100 base points become 135.
		pointMultipier += multipierStash;

		// Points use the full multiplier; the truncation below affects only the shown value.
		points = points * pointMultipier;

		// Truncates toward zero to one decimal: 1.37 becomes (int)13.7 = 13, then 1.3.
		float buffer = (int)(pointMultipier*10);
		buffer = buffer/10;
		pointMultipier = buffer;

		// All twelve slots 1 to 12 must have scored before the versatility achievement is
		// credited.
		if(pointsForStuntsSum[1] > 0 && 			  pointsForStuntsSum[2] > 0 && 
				pointsForStuntsSum[3] > 0 && pointsForStuntsSum[4] > 0 && pointsForStuntsSum[5] > 0 && pointsForStuntsSum[6] > 0 && 
				pointsForStuntsSum[7] > 0 && 		  pointsForStuntsSum[8] > 0 &&
				pointsForStuntsSum[9] > 0 && 		  pointsForStuntsSum[10] > 0 &&	pointsForStuntsSum[11] > 0 && pointsForStuntsSum[12] > 0 && !versatileScored){
			// The achievement receives the versatile count, which is at least 12 at this point,
			// because every slot checked here is positive.
			versatileScored = true;
			cBeh.localSave.achievements [5].score += versatile;
		}
	}

	void Start () {
		
	}

	//ends the stunts
	public void END() {
		// Zeroing cooldown makes the next Update re-arm the 666 sentinel and switch on whatever
		// batch orderedBatch names.
		cooldown = 0;
		stuntState = 0;
		bttns.DeacitvateAllBatches ();
		ResetStunts ();
		// At jumpStage 7 no end animation is played; otherwise the loop that is playing decides
		// which unwind chain runs.
		if (cBeh.jumpStage == 7) {
			stuntOn = false;
		} else {
			stuntOn = false;
			// Each chain plays the branch's end clip once, queues stuntAend where needed, then
			// queues endHappy at 0.3 speed.
			if (character.GetComponent<Animation>().IsPlaying("stuntA")){
				character.GetComponent<Animation>() ["stuntAend"].wrapMode = WrapMode.Once;
				character.GetComponent<Animation> ().Play ("stuntAend");
				character.GetComponent<Animation>() ["endHappy"].speed = 0.3f;
				character.GetComponent<Animation> ().PlayQueued ("endHappy");
			} 
			if (character.GetComponent<Animation>().IsPlaying("stuntAstuntB")){
				character.GetComponent<Animation>() ["stuntAstuntBend"].wrapMode = WrapMode.Once;
				character.GetComponent<Animation> ().Play ("stuntAstuntBend");
				character.GetComponent<Animation> ().PlayQueued ("stuntAend");
				character.GetComponent<Animation>() ["endHappy"].speed = 0.3f;
				character.GetComponent<Animation> ().PlayQueued ("endHappy");
			}
			if (character.GetComponent<Animation>().IsPlaying("stuntAstuntC")){
				character.GetComponent<Animation>() ["stuntAstuntCend"].wrapMode = WrapMode.Once;
				character.GetComponent<Animation> ().Play ("stuntAstuntCend");
				character.GetComponent<Animation> ().PlayQueued ("stuntAend");
				character.GetComponent<Animation>() ["endHappy"].speed = 0.3f;
				character.GetComponent<Animation> ().PlayQueued ("endHappy");
			} 
			if (character.GetComponent<Animation>().IsPlaying("stuntAstuntD")){
				character.GetComponent<Animation>() ["stuntAstuntDend"].wrapMode = WrapMode.Once;
				character.GetComponent<Animation> ().Play ("stuntAstuntDend");
				character.GetComponent<Animation> ().PlayQueued ("stuntAend");
				character.GetComponent<Animation>() ["endHappy"].speed = 0.3f;
				character.GetComponent<Animation> ().PlayQueued ("endHappy");
			} 
		}
	}

	/// <summary>
	/// Puts the routine into stunt mode and opens button batch 2, the batch whose start orders (1,
	/// 7 and 11) begin stunts A, E and I.
	/// </summary>
	public void StuntOnDude(){
		stuntOn = true;
		bttns.batch [2].isOn = true;
	}


	// Update is called once per frame
	void Update () {
      //Cool set states
	  	UpdateStuntspeedData();

	  	// Each frame the order is: refresh the speed data, handle sloppy, pop up score gains, run
	  	// combo logic, grow the stash, run SUM, add constant points and aerodynamic input, tick
	  	// the cooldown, then handle any button order.
	  	if (sloppy){
	  		stuntSuperHot.acrobaticScore = 0;
	  		stuntSuperHot.combo = 0;
	  		if (sloppy){
	  			menuItems.SignTick (26);
	  			sloppy = false;
	  		}
	  	}

	  	// Popups run only while jumpStage is 5 and at most once per oldInterval seconds; a gain of
	  	// 12.7 points shows as 12.
	  	if (oldtime + oldInterval <= Time.time && cBeh.jumpStage == 5) {
	  		oldtime = Time.time;
	  		if (oldScore != points) {
	  			if (ignoreOldJustOnce == true){
	  				ignoreOldJustOnce = false;
	  				oldScore = points;
	  			}
	  			else{
	  				npm.SpawnStuntNumber ((int)(points - oldScore));
	  				oldScore = points;
	  			}
	  		}
	  	}

	  	// Counts upward only after outside code has set it above zero.
	  	if (StuntStopTimer > 0) {StuntStopTimer += Time.deltaTime;}
	    //combo management	
	  	stuntSuperHot.Update();
	  	// Runs right after stuntSuperHot.Update so a combo reward produced this frame is credited
	  	// before SUM.
	  	CheckReturnValue();

	  	if (debug == true){
	  		stuntMemo.UpdateStunts (UnityEngine.Random.Range (0, 11));
	  		debug = false;
	  	} 
	  	

	  	//Multipier management
	  	if (character.GetComponent<Animation> ().IsPlaying ("stuntIstuntH")) {
	  		// Growth rate depends on stunt 10's level: level 2 adds a third per second, so holding
	  		// stuntIstuntH for 3 seconds raises the multiplier by 1.0.
	  		if (DetermineStuntLevelFromStuntNumber(10) == 1)
	  			multipierStash += Time.deltaTime / 5;
	  		if (DetermineStuntLevelFromStuntNumber(10) == 2)
	  			multipierStash += Time.deltaTime / 3;
	  		if (DetermineStuntLevelFromStuntNumber(10) == 3)
	  			multipierStash += Time.deltaTime / 1.5f;
	  	}


	   //Score managment
	   SUM();

	   // Shows the multiplier already truncated to one decimal by SUM.
	   multipierText.text = "MULT X" + pointMultipier;

	   //Constant score managment
	    	if (stuntState != 0){	
	  		// While a stunt is held, its slot gains pointsForStuntsConstant per second; at 10 per
	  		// second, 0.5 seconds adds 5. A flat value of exactly zero sets neither aerodynamic
	  		// input, so the earlier value stays until stuntState returns to 0.
	  		pointsForStuntsSum[stuntState] += pointsForStuntsConstant[stuntState] * Time.deltaTime; 
	  		if (AreodynamicFlatForStuntsConstant[stuntState] > 0.0){
	  			cBeh.stuntAreodynamicInput = AreodynamicFlatForStuntsConstant[stuntState];
	  		} if (AreodynamicFlatForStuntsConstant[stuntState] < 0.0){
	  			cBeh.stuntAreodynamicInputSide = -AreodynamicFlatForStuntsConstant[stuntState];
	  		}
	  	} else {
	  		cBeh.stuntAreodynamicInput = 0f;
	  		cBeh.stuntAreodynamicInputSide = 0f;
	  	}

	    //Cooldown managment

	  	if (cooldown > 0 && cooldown < 666f){
	  		// 666 serves as an idle sentinel: cooldowns count down only below it, so the sentinel
	  		// itself never drains.
	  		cooldown -= Time.deltaTime;
	  	}

	  	// When a cooldown expires, the queued batch is opened once and orderedBatch falls back to
	  	// 0. Outside jumpStage 5 the else branch below zeroes cooldown each frame, so this block
	  	// then opens batch 0, which that branch closes again in the same frame.
	  	if (cooldown <= 0){
	  		cooldown = 666f;
	  		bttns.batch[orderedBatch].isOn = true;
	  		orderedBatch = 0;
	  	}

	  	//ORDER management

	  	//let's not have this fuck with the frame
	  	orderNo = bttns.orderNo;

	  	//ANIMATION management
	  	if (cBeh.jumpStage == 5) {

	  	//stunt A start
	  	
	  	//stunt A - start button - stunt no. 0
	  	if (bttns.orderNo == 1) {
	  		// Start of stunt A (order 1). Each handler resets the order code, closes the batch
	  		// that issued it, sets stuntState to the stunt number plus one, arms the cooldown and
	  		// next batch, plays a once-only intro with the loop queued after it, stashes
	  		// level-based one-time points and tells StuntSuperHot the stunt started.
	  		bttns.ResetOrderNo();
	  		bttns.batch [2].isOn = false;
	  		stuntState = 1;

	  		character.GetComponent<Animation> ()["stuntAstart"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntAstart"].speed = stuntSpeeds [0].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntAstart");
	  		character.GetComponent<Animation>() ["stuntA"].speed = stuntSpeeds[0].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntA");

	  		cooldown = stuntSpeeds [0].mCooldown;
	  		orderedBatch = 3;

	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [71]) == 1)
	  			pointStash += pointsForStuntsOnce [0].x;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [71]) == 2)
	  			pointStash += pointsForStuntsOnce [0].y;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [71]) == 3)
	  			pointStash += pointsForStuntsOnce [0].z;	  

	  		stuntSuperHot.AddSuperHotness (1, true);   

	  		
	  	}

	  	//stunt A - end
	  	if (bttns.orderNo == 14) {
	  		// End of stunt A (order 14): back to state 0 and the flying loop, with batch 2
	  		// reopened after the cooldown; no points are stashed for ending.
	  		bttns.ResetOrderNo();
	  		bttns.batch [3].isOn = false;
	  		stuntState = 0;

	  		cooldown = stuntSpeeds [1].mCooldown;
	  		orderedBatch = 2;

	  		character.GetComponent<Animation>() ["stuntAend"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntAend"].speed = stuntSpeeds[1].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntAend");

	  		character.GetComponent<Animation>() ["fly"].speed = 1f;
	  		character.GetComponent<Animation> ().PlayQueued ("fly");

	  		stuntSuperHot.AddSuperHotness (1, false);
	  	}
	  	//stunt A - branch to B - stunt no. 1
	  	if (bttns.orderNo == 4) {
	  		// Branch A to B (order 4); the intro uses the base animSpeed, not the level-scaled
	  		// mAnimSpeed.
	  		bttns.ResetOrderNo();
	  		bttns.batch [3].isOn = false;
	  		stuntState = 2;
	  		//stunt moves
	  		cooldown = stuntSpeeds [2].mCooldown;
	  		orderedBatch = 4;

	  		character.GetComponent<Animation>() ["stuntAstuntBstart"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntAstuntBstart"].speed = stuntSpeeds [2].animSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntAstuntBstart");
	  		character.GetComponent<Animation>() ["stuntAstuntB"].speed = stuntSpeeds [2].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntAstuntB");

	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [72]) == 1)
	  			pointStash += pointsForStuntsOnce [1].x;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [72]) == 2)
	  			pointStash += pointsForStuntsOnce [1].y;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [72]) == 3)
	  			pointStash += pointsForStuntsOnce [1].z;
			stuntSuperHot.AddSuperHotness (2, true);
	  	}
	  	//stunt A - branch to C - stunt no. 2
	  	if (bttns.orderNo == 5) {
	  		// Branch A to C (order 5), stunt number 2, cart element 73.
	  		bttns.ResetOrderNo();
	  		bttns.batch [3].isOn = false;
	  		stuntState = 3;
	  		cooldown = stuntSpeeds [3].mCooldown;
	  		orderedBatch = 4;
	  		//stunt moves

	  		character.GetComponent<Animation>() ["stuntAstuntCstart"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntAstuntCstart"].speed = stuntSpeeds [3].animSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntAstuntCstart");
	  		character.GetComponent<Animation>() ["stuntAstuntC"].speed = stuntSpeeds [3].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntAstuntC");

	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [73]) == 1)
	  			pointStash += pointsForStuntsOnce [2].x;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [73]) == 2)
	  			pointStash += pointsForStuntsOnce [2].y;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [73]) == 3)
	  			pointStash += pointsForStuntsOnce [2].z;

	  		stuntSuperHot.AddSuperHotness (3, true);
	  	}
	  	//stunt A - branch to D - stunt no. 3
	  	if (bttns.orderNo == 6) {
	  		// Branch A to D (order 6), stunt number 3, cart element 74.
	  		bttns.ResetOrderNo();
	  		bttns.batch [3].isOn = false;
	  		stuntState = 4;
	  		cooldown = stuntSpeeds [4].mCooldown;
	  		orderedBatch = 4;
	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntAstuntDstart"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntAstuntDstart"].speed = stuntSpeeds [4].animSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntAstuntDstart");
	  		character.GetComponent<Animation>() ["stuntAstuntD"].speed = stuntSpeeds [4].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntAstuntD");

	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [74]) == 1)
	  			pointStash += pointsForStuntsOnce [3].x;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [74]) == 2)
	  			pointStash += pointsForStuntsOnce [3].y;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [74]) == 3)
	  			pointStash += pointsForStuntsOnce [3].z;
	  		
	  		stuntSuperHot.AddSuperHotness (4, true);

	  	}
	  	//stunt A - stop
	  	if (bttns.orderNo == 15) {
	  		// Return to stunt A (order 15). Whichever branch loop or intro is playing decides the
	  		// cooldown, the end clip and the StuntSuperHot id; if none of them plays, only the
	  		// state, batch and orderedBatch change and the old cooldown stays.
	  		bttns.ResetOrderNo();
	  		bttns.batch [4].isOn = false;
	  		stuntState = 1;
	  		orderedBatch = 3;

	  		if (character.GetComponent<Animation>().IsPlaying("stuntAstuntB") == true || character.GetComponent<Animation>().IsPlaying("stuntAstuntBstart") == true ) {
	  		cooldown = stuntSpeeds [2].mCooldown;
	  		character.GetComponent<Animation>() ["stuntAstuntBend"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntAstuntBend"].speed = stuntSpeeds [2].animSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntAstuntBend");
	  		character.GetComponent<Animation>() ["stuntA"].speed = 1f;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntA");

	  		stuntSuperHot.AddSuperHotness (2, false);
	  		} else if (character.GetComponent<Animation>().IsPlaying("stuntAstuntC") == true || character.GetComponent<Animation>().IsPlaying("stuntAstuntCstart") == true) {
	  		cooldown = stuntSpeeds [3].mCooldown;
	  		character.GetComponent<Animation>() ["stuntAstuntCend"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntAstuntCend"].speed = stuntSpeeds [3].animSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntAstuntCend");
	  		character.GetComponent<Animation>() ["stuntA"].speed = 1f;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntA");

	  		stuntSuperHot.AddSuperHotness (3, false);
	  		} else if (character.GetComponent<Animation>().IsPlaying("stuntAstuntD") == true || character.GetComponent<Animation>().IsPlaying("stuntAstuntDstart") == true) {
	  		cooldown = stuntSpeeds [4].mCooldown;
	  		character.GetComponent<Animation>() ["stuntAstuntDend"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntAstuntDend"].speed = stuntSpeeds [4].animSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntAstuntDend");
	  		character.GetComponent<Animation>() ["stuntA"].speed = 1f;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntA");

	  		stuntSuperHot.AddSuperHotness (4, false);
	  		}
	  	}

	  	//STUNT MODULE E
	  	//STUNTS E
	  	//start
	  	if (bttns.orderNo == 7) {
	  		// Start of stunt E (order 7), using stuntSpeeds[8]; batch 6 holds the follow-up
	  		// orders.
	  		bttns.ResetOrderNo();
	  		bttns.batch [2].isOn = false;
	  		stuntState = 5;
	  		cooldown = stuntSpeeds [8].mCooldown;
	  		orderedBatch = 6;
	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntEstart"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntEstart"].speed = stuntSpeeds [8].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntEstart");
	  		character.GetComponent<Animation>() ["stuntE"].speed = stuntSpeeds [8].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntE");

	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [75]) == 1)
	  			pointStash += pointsForStuntsOnce [4].x;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [75]) == 2)
	  			pointStash += pointsForStuntsOnce [4].y;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [75]) == 3)
	  			pointStash += pointsForStuntsOnce [4].z;

	  		stuntSuperHot.AddSuperHotness (5, true);
	  	}
	  	//end
	  	if (bttns.orderNo == 16) {
	  		// End of stunt E (order 16), plays stuntEend2 and then the flying loop.
	  		bttns.ResetOrderNo();
	  		bttns.batch [6].isOn = false;
	  		stuntState = 0;
	  		cooldown = stuntSpeeds [9].mCooldown;
	  		orderedBatch = 2;
	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntEend2"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntEend2"].speed = stuntSpeeds [9].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntEend2");
	  		character.GetComponent<Animation>() ["fly"].speed = 1f;
	  		character.GetComponent<Animation> ().PlayQueued ("fly");

	  		stuntSuperHot.AddSuperHotness (5, false);
	  	}
	  	//f
	  	if (bttns.orderNo == 17) {
	  		// Branch E to F (order 17), stunt number 5, cart element 76.
	  		bttns.ResetOrderNo();
	  		bttns.batch [6].isOn = false;
	  		stuntState = 6;
	  		cooldown = stuntSpeeds [10].mCooldown;
	  		orderedBatch = 8;
	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntEstuntFstart"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntEstuntFstart"].speed = stuntSpeeds [10].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntEstuntFstart");
	  		character.GetComponent<Animation>() ["stuntEstuntF"].speed = stuntSpeeds [10].mContSpeed;
	  		// PlayQueued returns a separate AnimationState for the queued instance, so its speed
	  		// is set on that returned state as well.
	  		AnimationState stuntEstuntFState = character.GetComponent<Animation> ().PlayQueued ("stuntEstuntF");
	  		stuntEstuntFState.speed = stuntSpeeds [10].mContSpeed;

	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [76]) == 1)
	  			pointStash += pointsForStuntsOnce [5].x;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [76]) == 2)
	  			pointStash += pointsForStuntsOnce [5].y;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [76]) == 3)
	  			pointStash += pointsForStuntsOnce [5].z;

	  		stuntSuperHot.AddSuperHotness (6, true);
	  	}
	  	//g
	  	if (bttns.orderNo == 22) {
	  		// Order 22 sets state 7 and stashes stunt 6's points, but plays the
	  		// stuntEstuntFstuntGend clip and queues the F loop at stuntSpeeds[11] speed.
	  		bttns.ResetOrderNo();
	  		bttns.batch [9].isOn = false;
	  		stuntState = 7;
	  		cooldown = stuntSpeeds [11].mCooldown;
	  		orderedBatch = 8;

	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntEstuntFstuntGend"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntEstuntFstuntGend"].speed = stuntSpeeds [11].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntEstuntFstuntGend");
	  		character.GetComponent<Animation>() ["stuntEstuntF"].speed = stuntSpeeds [11].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntEstuntF");

	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [77]) == 1)
	  			pointStash += pointsForStuntsOnce [6].x;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [77]) == 2)
	  			pointStash += pointsForStuntsOnce [6].y;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [77]) == 3)
	  			pointStash += pointsForStuntsOnce [6].z;
	  		stuntSuperHot.AddSuperHotness (7, true);
	  	}
	  	//h 1
	  	if (bttns.orderNo == 21) {
	  		// Order 21 enters state 8 with the G intro and loop, stunt number 7, cart element 78,
	  		// and batch 9 next.
	  		bttns.ResetOrderNo();
	  		bttns.batch [8].isOn = false;
	  		stuntState = 8;
	  		cooldown = stuntSpeeds [12].mCooldown;
	  		orderedBatch = 9;

	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntEstuntFstuntGstart"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntEstuntFstuntGstart"].speed = stuntSpeeds [12].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntEstuntFstuntGstart");
	  		character.GetComponent<Animation>() ["stuntEstuntFstuntG"].speed = stuntSpeeds [12].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntEstuntFstuntG");

	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [78]) == 1)
	  			pointStash += pointsForStuntsOnce [7].x;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [78]) == 2)
	  			pointStash += pointsForStuntsOnce [7].y;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [78]) == 3)
	  			pointStash += pointsForStuntsOnce [7].z;
	  		stuntSuperHot.AddSuperHotness (8, true);
	  	}
	  	// Order 20 returns to stunt E at state 5 and restores the E loop at stuntSpeeds[8]'s
	  	// constant speed; no points are stashed.
	  	if (bttns.orderNo == 20) {
	  		bttns.ResetOrderNo();
	  		bttns.batch [8].isOn = false;
	  		stuntState = 5;
	  		cooldown = stuntSpeeds [13].mCooldown;
	  		orderedBatch = 6;

	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntEstuntFend"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntEstuntFend"].speed = stuntSpeeds [13].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntEstuntFend");
	  		character.GetComponent<Animation>() ["stuntE"].speed = stuntSpeeds [8].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntE");

	  		stuntSuperHot.AddSuperHotness (7, false);
	  	}
	  	//g 2
	  	if (bttns.orderNo == 19) {
	  		// Branch E to H (order 19), state 9; no one-time points are stashed for this branch.
	  		bttns.ResetOrderNo();
	  		bttns.batch [6].isOn = false;
	  		stuntState = 9;
	  		cooldown = stuntSpeeds [14].mCooldown;
	  		orderedBatch = 10;
	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntEstuntHstart"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntEstuntHstart"].speed = stuntSpeeds [14].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntEstuntHstart");
	  		character.GetComponent<Animation>() ["stuntEstuntH"].speed = stuntSpeeds [14].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntEstuntH");

	  		stuntSuperHot.AddSuperHotness (9, true);
	  	}
	  	//h 2
	  	if (bttns.orderNo == 23) {
	  		// Return from H to E (order 23), reporting id 9 as ended to StuntSuperHot.
	  		bttns.ResetOrderNo();
	  		bttns.batch [10].isOn = false;
	  		stuntState = 5;
	  		cooldown = stuntSpeeds [15].mCooldown;
	  		orderedBatch = 6;
	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntEend"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntEend"].speed = stuntSpeeds [15].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntEend");
	  		character.GetComponent<Animation>() ["stuntE"].speed = stuntSpeeds [8].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntE");

	  		stuntSuperHot.AddSuperHotness (9, false);
	  	}

	  	//I module

	  	//i start
	  	if (bttns.orderNo == 11) {
	  		// Start of stunt I (order 11), stunt number 8, cart element 79; batch 11 holds the
	  		// follow-ups.
	  		bttns.ResetOrderNo();
	  		bttns.batch [2].isOn = false;
	  		stuntState = 10;
	  		cooldown = stuntSpeeds [16].mCooldown;
	  		orderedBatch = 11;
	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntIstart"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntIstart"].speed = stuntSpeeds [16].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntIstart");
	  		character.GetComponent<Animation>() ["stuntI"].speed = stuntSpeeds [16].mContSpeed;
	  		character.GetComponent<Animation> ().PlayQueued ("stuntI");

	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [79]) == 1)
	  			pointStash += pointsForStuntsOnce [8].x;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [79]) == 2)
	  			pointStash += pointsForStuntsOnce [8].y;
	  		if (DetermineStuntLevelFromCartElement(save.cartElementStates [79]) == 3)
	  			pointStash += pointsForStuntsOnce [8].z;

	  		stuntSuperHot.AddSuperHotness (10, true);
	  	}
	  	//i end
	  	if (bttns.orderNo == 26) {
	  		// End of stunt I (order 26), back to state 0 and the flying loop.
	  		bttns.ResetOrderNo();
	  		bttns.batch [11].isOn = false;
	  		stuntState = 0;
	  		cooldown = stuntSpeeds [17].mCooldown;
	  		orderedBatch = 2;
	  		//stunt moves
	  		character.GetComponent<Animation>() ["stuntIend"].wrapMode = WrapMode.Once;
	  		character.GetComponent<Animation>() ["stuntIend"].speed = stuntSpeeds [17].mAnimSpeed;
	  		character.GetComponent<Animation> ().Play ("stuntIend");
	  		character.GetComponent<Animation>() ["fly"].speed = 1f;
	  		character.GetComponent<Animation> ().PlayQueued ("fly");

	  		stuntSuperHot.AddSuperHotness (10, false);
	  	}
	 	//j
	 	if (bttns.orderNo == 24) {
	 		bttns.ResetOrderNo();
	 		bttns.batch [11].isOn = false;
	 		stuntState = 11;
	 		cooldown = stuntSpeeds [18].mCooldown;
	 		orderedBatch = 12;
	 		//stunt moves
	 		character.GetComponent<Animation>() ["stuntIstuntJstart"].wrapMode = WrapMode.Once;
	 		character.GetComponent<Animation>() ["stuntIstuntJstart"].speed = stuntSpeeds [18].mAnimSpeed;
	 		character.GetComponent<Animation> ().Play ("stuntIstuntJstart");
	 		character.GetComponent<Animation>() ["stuntIstuntJ"].speed = stuntSpeeds [18].mContSpeed;
	 		AnimationState stuntIstuntJState = character.GetComponent<Animation> ().PlayQueued ("stuntIstuntJ");
	 		stuntIstuntJState.speed = stuntSpeeds [18].mContSpeed;

	 		if (DetermineStuntLevelFromCartElement(save.cartElementStates [80]) == 1)
	 			pointStash += pointsForStuntsOnce [9].x;
	 		if (DetermineStuntLevelFromCartElement(save.cartElementStates [80]) == 2)
	 			pointStash += pointsForStuntsOnce [9].y;
	 		if (DetermineStuntLevelFromCartElement(save.cartElementStates [80]) == 3)
	 			pointStash += pointsForStuntsOnce [9].z;
	 		stuntSuperHot.AddSuperHotness (11, true);
	 	}
	 	//h
	 	if (bttns.orderNo == 25) {
	 		bttns.ResetOrderNo();
	 		bttns.batch [11].isOn = false;
	 		stuntState = 12;
	 		cooldown = stuntSpeeds [19].mCooldown;
	 		orderedBatch = 12;

	 		//stunt moves
	 		character.GetComponent<Animation>() ["stuntIstuntHstart"].wrapMode = WrapMode.Once;
	 		character.GetComponent<Animation>() ["stuntIstuntHstart"].speed = stuntSpeeds [19].mAnimSpeed;
	 		character.GetComponent<Animation> ().Play ("stuntIstuntHstart");
	 		// The named clip state is held at 0.1 both before and after queuing, while the
	 		// returned queued instance gets mContSpeed.
	 		character.GetComponent<Animation>() ["stuntIstuntH"].speed = 0.1f;
	 		AnimationState stuntIstuntHState = character.GetComponent<Animation> ().PlayQueued ("stuntIstuntH");
	 		stuntIstuntHState.speed = stuntSpeeds [19].mContSpeed;
	 		character.GetComponent<Animation>() ["stuntIstuntH"].speed = 0.1f;

	 		if (DetermineStuntLevelFromCartElement(save.cartElementStates [81]) == 1)
	 			pointStash += pointsForStuntsOnce [10].x;
	 		if (DetermineStuntLevelFromCartElement(save.cartElementStates [81]) == 2)
	 			pointStash += pointsForStuntsOnce [10].y;
	 		if (DetermineStuntLevelFromCartElement(save.cartElementStates [81]) == 3)
	 			pointStash += pointsForStuntsOnce [10].z;
	 		stuntSuperHot.AddSuperHotness (12, true);
	 	}
	 	//O
	 	if (bttns.orderNo == 27) {
	 		bttns.ResetOrderNo();
	 		bttns.batch [12].isOn = false;
	 		stuntState = 10;
	 		cooldown = stuntSpeeds [20].mCooldown;
	 		orderedBatch = 11;

	 		if (character.GetComponent<Animation>().IsPlaying("stuntIstuntJ") == true ) {
	 			character.GetComponent<Animation>() ["stuntIstuntJend"].wrapMode = WrapMode.Once;
	 			character.GetComponent<Animation>() ["stuntIstuntJend"].speed = stuntSpeeds [20].mAnimSpeed;
	 			// Play right after CrossFade starts the end clip at once.
	 			character.GetComponent<Animation> ().CrossFade ("stuntIstuntJend",2f, PlayMode.StopSameLayer);
	 			character.GetComponent<Animation> ().Play ("stuntIstuntJend");
	 			character.GetComponent<Animation>() ["stuntI"].speed = stuntSpeeds [16].mContSpeed;
	 			character.GetComponent<Animation> ().PlayQueued ("stuntI");
	 			stuntSuperHot.AddSuperHotness (11, false);
	 		} else if (character.GetComponent<Animation>().IsPlaying("stuntIstuntH") == true) {
	 			character.GetComponent<Animation>() ["stuntIstuntHend"].wrapMode = WrapMode.Once;
	 			character.GetComponent<Animation>() ["stuntIstuntHend"].speed = stuntSpeeds [21].mAnimSpeed;
	 			character.GetComponent<Animation> ().CrossFade ("stuntIstuntHend",2f, PlayMode.StopSameLayer);
	 			character.GetComponent<Animation> ().Play ("stuntIstuntHend");
	 			character.GetComponent<Animation>() ["stuntI"].speed = stuntSpeeds [16].mContSpeed;
	 			character.GetComponent<Animation> ().PlayQueued ("stuntI");

	 			stuntSuperHot.AddSuperHotness (12, false);
	 		}
	 	}

	  	} else {
	  		// Outside jumpStage 5, batches 0 to 12 are closed and the stunt state and cooldown are
	  		// cleared every frame, so no order is handled.
	  		bttns.batch [0].isOn = false;
	  		bttns.batch [1].isOn = false;
	  		bttns.batch [2].isOn = false;
	  		bttns.batch [3].isOn = false;
	  		bttns.batch [4].isOn = false;
	  		bttns.batch [5].isOn = false;
	  		bttns.batch [6].isOn = false;
	  		bttns.batch [7].isOn = false;
	  		bttns.batch [8].isOn = false;
	  		bttns.batch [9].isOn = false;
	  		bttns.batch [10].isOn = false;
	  		bttns.batch [11].isOn = false;
	  		bttns.batch [12].isOn = false;
	  		stuntState = 0;
	  		cooldown = 0;
	  	}
	}

	/// <summary>
	/// Credits a pending StuntSuperHot reward into pointsGotOnce, which SUM adds before the
	/// multiplier.
	/// </summary>
	public void CheckReturnValue(){
		// A zero or negative returnValue is ignored.
		if (stuntSuperHot.returnValue > 0) {
			if (sloppy) {
				//do nothing
			} else {
				// Setting oldtime to 0 makes the next popup check run at once, so the reward shows
				// without waiting out the interval.
				pointsGotOnce += stuntSuperHot.returnValue;
				oldtime = 0f;
				//the below is to prevent further hogging
				stuntSuperHot.returnValue = 0;				stuntSuperHot.combo = 0;
			}
			// When sloppy is set, the reward is not credited and returnValue is left unchanged
			// here; sloppy is cleared either way.
			sloppy = false;
		}
	}

	/// <summary>
	/// Marks turning when the swipe rotation exceeds 0.8 in either direction; for example -0.85
	/// counts, while exactly 0.8 does not.
	/// </summary>
	public void UpdateTurning(){		
		if (cBeh.swiping.rotspec.RotSwipe > 0.80 || cBeh.swiping.rotspec.RotSwipe < -0.80) {
			isTurning = true;
		} else {
			isTurning = false;
		}

	}


}
