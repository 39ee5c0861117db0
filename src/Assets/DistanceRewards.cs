/*
 * Pays coins as the run distance in stats.metersRight passes each threshold in lengthReward. Each
 * entry's x is a distance in metres and its y a coin amount. Update claims at most one threshold
 * per frame, in array order. It also keeps distanceLeft and the goal text pointing at the next
 * threshold.
 */
using UnityEngine;

public class DistanceRewards : MonoBehaviour {

	public TextMesh secondWorldDistanceCounter;
	public float distanceLeft;
	public Vector2[] lengthReward;
	public int whatRewardAreWeAboutToClaim;
	private Stats stats;
	private CartBehav cBeh;
	private NumberParticleManager npm;
	private LocalizationText loc;
	private MenuItems mItems;
	public int record;
	
	void Start () {
		stats = GameObject.Find ("ScriptContainer").GetComponent<Stats>();
		cBeh = GameObject.Find ("CartContainer").GetComponent<CartBehav>();
		mItems = GameObject.Find ("MenuItems").GetComponent<MenuItems>();
		npm = GameObject.Find ("NumberParticleManager").GetComponent<NumberParticleManager>();
		loc = GameObject.Find ("LocalizationText").GetComponent<LocalizationText>();
	}
	
	void Update () {
		record = cBeh.localSave.highScoreSlot.length;
		if(whatRewardAreWeAboutToClaim < lengthReward.Length && stats.metersRight > (int)lengthReward[whatRewardAreWeAboutToClaim].x) {
			Claim (whatRewardAreWeAboutToClaim);
			
			whatRewardAreWeAboutToClaim ++;
		}
		
		// Once every reward is claimed, goal stays on the last entry, so the display keeps showing
		// the final threshold.
		int goal = System.Math.Min(whatRewardAreWeAboutToClaim, lengthReward.Length - 1);
		distanceLeft = lengthReward[goal].x - stats.metersRight;
		// Scaling by 10, truncating and dividing back cuts the value to one decimal: 12.37 becomes
		// 123.7, then 123, then 12.3.
		distanceLeft *= 10f;
		distanceLeft = (int)distanceLeft;
		distanceLeft /= 10f;
		
		string s = lengthReward[goal].x + " m GOAL";
		
		// The goal text is shown only while jumpStage is 5; otherwise it is blanked with a space.
		secondWorldDistanceCounter.text = cBeh.jumpStage == 5 ? s : " ";
	}
	
	public void Claim(int number) {
		// Claim reads the current index field instead of number. Update advances that field only
		// after Claim returns, so the two match. Reaching the stored record length doubles the
		// coins and uses the yellow sign.
		if(stats.metersRight >= cBeh.localSave.highScoreSlot.length) {			
			int coins = (int)lengthReward[whatRewardAreWeAboutToClaim].y * 2;
			int rewardLength = (int)lengthReward[whatRewardAreWeAboutToClaim].x;
			// Above 1000 m the distance is shown in thousands by integer division, so 2500 shows
			// as 2, with label 130 in place of 128.
			string s = (rewardLength>1000 ? rewardLength / 1000 : rewardLength) + " " + ( rewardLength>1000 ? loc.loc[130].a : loc.loc[128].a);
			mItems.SignTickStringYellow(s);
			cBeh.coins+= coins;
			npm.SpawnStuntNumber(coins);
		} else {
			int coins = (int)lengthReward[whatRewardAreWeAboutToClaim].y;
			int rewardLength = (int)lengthReward[whatRewardAreWeAboutToClaim].x;
			string s = (rewardLength>1000 ? rewardLength / 1000 : rewardLength) + " " + ( rewardLength>1000 ? loc.loc[131].a : loc.loc[129].a);
			mItems.SignTickString(s);
			cBeh.coins+= coins;
			npm.SpawnStuntNumber(coins);
		}
	}
}
