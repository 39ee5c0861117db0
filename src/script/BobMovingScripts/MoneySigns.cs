/*
 * Animates the end-of-run score texts and end signs for money, stars, flips, finesse, hoops,
 * length and height. SetCounterTimes turns a global time into each counter's elapsed time since
 * its own start. Update maps that time to a 0..1 factor and writes each score times its factor.
 * Tick turns the slide manager on, or hides every text when ison is false; CounterBehav sets SIN,
 * calls Tick in Start and calls Update every frame.
 */
using UnityEngine;

[System.Serializable] public class MoneySigns
{
	public TrigonometricManager SIN;
	public Vector3[] startPositions;
	
	public EasyFontSlideManage easyFontSlideManage;
	
	public GUIText earnedMoney;public GUIText totalMoney;
	public GUIText earnedStars;public GUIText totalStars;
	public GUIText stuntScore;public GUIText flips;
	public GUIText hops;
	public GUIText X;public GUIText Y;
	
	public float[] xOffsetArr;
	public bool ison;
	/// <summary>
	/// Indexed 0 finesse, 1 flips, 2 earned money, 3 total money, 4 earned stars, 5 stars held
	/// before the run, 6 hoops, 7 length, 8 height. Each per-counter array needs nine entries.
	/// </summary>
	public float[] displayedScores;
	public float[] counterTimes;
	
	public float[] clampedCounterTimes;
	
	public float[] startCounterAtThisTime;
	public float[] NumberCountersTimes;
	
	public float signsCountTime;
	
	public void Tick()
	{
		if(ison)
		{
			// Tick reads easyFontSlideManage, so it must be set first, either serialized or
			// through StoreStartPositions.
			easyFontSlideManage.onOffCounter.On = true;
		}
		else
		{
			easyFontSlideManage.onOffCounter.On = false;
			
			earnedMoney.enabled = false;
			totalMoney.enabled = false;
			
			earnedStars.enabled = false;
			totalStars.enabled = false;
			
			flips.enabled = false;
			stuntScore.enabled = false;
			
			hops.enabled = false;
			
			X.enabled = false;Y.enabled = false;
		}
	}
	
	public void StoreStartPositions()
	{
		easyFontSlideManage = GameObject.Find("goodbyeEarnings2").GetComponent<EasyFontSlideManage>();
		
		startPositions = new Vector3[9];
		
		startPositions[0] = earnedMoney.transform.localPosition;
		startPositions[1] = totalMoney.transform.localPosition;
		
		startPositions[2] = earnedStars.transform.localPosition;
		startPositions[3] = totalStars.transform.localPosition;
		
		startPositions[4] = flips.transform.localPosition;
		startPositions[5] = stuntScore.transform.localPosition;
		
		startPositions[6] = hops.transform.localPosition;
		
		startPositions[7] = X.transform.localPosition;
		startPositions[8] = Y.transform.localPosition;
	}

	
	public void Update()
	{
		if(ison)
		{
			
			// Total money counts up from the pre-run amount rather than from zero. With total 500
			// and earned 200, it shows 300 at factor 0, 400 at 0.5 and 500 at 1.
			float moneyBeforeRun = displayedScores[3]-displayedScores[2];
			earnedMoney.text = "Earned $: "+ (int)(clampedCounterTimes[2]*(displayedScores[2]));
			totalMoney.text = "Total $: "+ (int)(clampedCounterTimes[3]*(displayedScores[3])+ (1-clampedCounterTimes[3])*(moneyBeforeRun));
			
			earnedStars.text = "Earned Stars: "+ (int)(clampedCounterTimes[4]*(displayedScores[4]));
			totalStars.text = "Total Stars: "+ (int)(clampedCounterTimes[5]*(displayedScores[4])+ (displayedScores[5]));
			
			flips.text = "Flips: "+ (int)(clampedCounterTimes[1]*(displayedScores[1]));
			stuntScore.text = "Finesse: "+ (int)(clampedCounterTimes[0]*(displayedScores[0]));
		
			hops.text = "Hoops: "+ (int)(clampedCounterTimes[6]*(displayedScores[6]));
			
			X.text = "Lenght: "+(int)(clampedCounterTimes[7]*displayedScores[7])+" m";Y.text = "Height: "+(int)(clampedCounterTimes[8]*displayedScores[8])+" m";
			
			easyFontSlideManage.endSignPrefs[0].score = (int)(clampedCounterTimes[7]*displayedScores[7]);
			easyFontSlideManage.endSignPrefs[1].score = (int)(clampedCounterTimes[8]*displayedScores[8]);
			
			easyFontSlideManage.endSignPrefs[2].score = (int)(clampedCounterTimes[6]*displayedScores[6]);
			easyFontSlideManage.endSignPrefs[3].score = (int)(clampedCounterTimes[1]*displayedScores[1]);
			
			easyFontSlideManage.endSignPrefs[4].score = (int)(clampedCounterTimes[2]*(displayedScores[2]));
			easyFontSlideManage.endSignPrefs[5].score = (int)(clampedCounterTimes[0]*displayedScores[0]);
			easyFontSlideManage.endSignPrefs[6].score = (int)(clampedCounterTimes[3]*(displayedScores[3])+ (1-clampedCounterTimes[3])*(moneyBeforeRun));
		}
		
		for(int i = 0;i<9;i++)
		{
			// Factors reach 1 three seconds after each start time, eased through SIN. They are
			// computed after the texts, so the texts use the previous call's values. Flips then
			// switch to a linear ramp that ends after one second.
			clampedCounterTimes[i] = SIN.GetSIN(Mathf.Clamp(NumberCountersTimes[i]/3,0,1),31);
		}
		
		clampedCounterTimes[1] = Mathf.Clamp((NumberCountersTimes[1]),0,1);
	}
	
	public void SetCounterTimes(float timerGlobal)
	{
		for(int i = 0;i<9;i++)
		{
			NumberCountersTimes[i] = timerGlobal-startCounterAtThisTime[i];
			
			if(NumberCountersTimes[i] < 0)
			{
				NumberCountersTimes[i] = 0;
			}
		}
		
	}
	
}
