/*
 * Scores chains of stunts during jump stage 5. AddSuperHotness adds points at each stunt's start
 * or end and refills a decay timer. It raises combo for stunts not in recent memory. Update drains
 * that timer; at zero with no active stunt, it pays out through a hotSigns tier, writes
 * returnValue and resets the chain. ComputeWheelRide and ComputeNearCrash also write returnValue.
 * Start must run first so the manager references are set.
 */
using UnityEngine;

[System.Serializable]
public class StuntSuperHot {
	public Vector2[] superhotAdd;
	public SuperHotSigns[] hotSigns;
	public SuperHotSigns wheelSign;
	public SuperHotSigns NearCrashSign;
	
	public float acrobaticScore;
	public float acrobaticColldownMult;
	public int combo;
	public float wheelRidePow;
	public float returnValue;
	
	public bool danger;
	public float nullifyTime;
	public float nullifyTimer;
	public StuntManager st;
	public MenuItems menuItems;
	public CartBehav cart;
	
	public bool flyWithGraceFlag;
	public int flyWithGraceTreshlod = 5;
	
	public void Start() {
		st = GameObject.Find ("StuntManager").GetComponent<StuntManager>();
		menuItems = GameObject.Find ("MenuItems").GetComponent<MenuItems>();
		cart = GameObject.Find ("CartContainer").GetComponent<CartBehav>();
	}
	
	public void Update() {
		// Clamping at exactly 0 lets the payout check below test for equality with zero.
		nullifyTimer -= Time.deltaTime * acrobaticColldownMult;
		if(nullifyTimer < 0f) {
			nullifyTimer = 0f;
		}
				
		if(cart.jumpStage == 5) {
			if(nullifyTimer == 0f && acrobaticScore>0f && st.stuntState == 0) {
				// The first entry whose requiredHotness is met wins, so the order of hotSigns
				// decides which tier pays when several match.
				foreach(SuperHotSigns s in hotSigns) {
					if(acrobaticScore >= s.requiredHotness) {
						menuItems.SignTick(s.signNumber);
						// For example, score 40, multiplier 1.5 and combo 3 give 180. A combo of 0
						// gives 0.
						returnValue = acrobaticScore * s.multiplier * combo;
						menuItems.redStars.Play();
						acrobaticScore = 0f;
						combo = 0;
						st.oldtime += 1.4f;
						st.sm.PlayUISound(0);
						break;
					}
				}
			}
		} else {
			// Leaving jump stage 5 drops any unpaid score and combo each frame.
			combo = 0;
			acrobaticScore = 0f;
		}
	}

	public void ComputeWheelRide(float secondsRode2Wheels) {
		// For example, 2 seconds, multiplier 0.5, a distance ratio of 10 and pow 2 give
		// (2×0.5×10)² = 100, plus 2 × constMul.
		returnValue = Mathf.Pow ( secondsRode2Wheels*wheelSign.multiplier*(st.stats.metersRight/st.wheelDistanceDivider),wheelSign.pow) + secondsRode2Wheels*wheelSign.constMul;
	}
	
	public void ComputeNearCrash() {
		returnValue = Mathf.Pow (NearCrashSign.multiplier*(st.stats.metersRight/st.wheelDistanceDivider),NearCrashSign.pow) + NearCrashSign.constMul;
	}
	
	public void AddSuperHotness(int whatStunt, bool start) {
		acrobaticScore += start ?superhotAdd[whatStunt].x : superhotAdd[whatStunt].y;
		// The cap keeps rapid stunts from banking more than one full nullifyTime window.
		nullifyTimer += nullifyTime;
		if(nullifyTimer > nullifyTime) {
			nullifyTimer = nullifyTime;
		}
		st.StuntStopTimer = 0.1f;
		if(start) {
			
			// The threshold is tested against combo before this stunt's increment below.
			if(combo >= flyWithGraceTreshlod && flyWithGraceFlag==false) {
				flyWithGraceFlag = true;
				cart.localSave.achievements[5].score++;
			}
		
			// The memory is updated only at the end of this method, so the current stunt is
			// compared only with earlier ones.
			if(st.stuntMemo.StuntsContain(st.stuntState)==false) {
				combo++;
			}
			if(combo<1) {
				flyWithGraceFlag = false;
			}
			if(combo>1) {
				if(st.stuntMemo.StuntsContain(st.stuntState)==false) {
					menuItems.SignTickString(56,combo);
				}
			}
		
			cart.localSave.achievements[1].score++;
		}
		st.stuntMemo.UpdateStunts(st.stuntState);
	}

}

[System.Serializable]
public class SuperHotSigns {
	public string title;
	public float requiredHotness;
	public int signNumber;
	public float multiplier;
	public float constMul;
	public float pow;
}
