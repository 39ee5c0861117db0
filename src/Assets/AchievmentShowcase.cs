/*
 * Replays the achievement progress gained since the last snapshot, across sixteen slots. Start
 * finds the managers and then calls ResetAchievments, which copies every score into both snapshot
 * arrays and marks slots that are already complete. Setting ignition makes Update call Initialize,
 * which rewinds the queue and builds the per-slot gains. Update then steps achQueneNr forward each
 * time timer has run down. For each slot it celebrates a new completion and, when the gain exceeds
 * MinimumToTurnOn, shows the gain and restarts timer.
 */
using UnityEngine;


public class AchievmentShowcase : MonoBehaviour {
	public ParticleSystem achievmentCompleteParticle;
	public bool ignition;
	public bool isOn;
		
	public float[] oldAchievments;
	public float[] newAchievments;
	public float[] AchievmenttDifference;
	public float[] MinimumToTurnOn = new float[16];
	public bool[] takenCareOf;
	
	private SlideButtonManager sbm;
	
	private CartBehav cb;
	private LocalizationText loc;
	
	public float timer;
	public float TimeForEachAchievment;
	public float TimeBetweenAchievments;
	public int achQueneNr;
	
	public GUIText numberDifference;
	
	void Start () {
		sbm = GameObject.Find ("ButtonManager").GetComponent<SlideButtonManager>();
		cb = GameObject.Find("CartContainer").GetComponent<CartBehav>();
		loc = GameObject.Find ("LocalizationText").GetComponent<LocalizationText>();
		// Must run after cb is found, because it reads the saved achievement scores through cb.
		ResetAchievments();
	}
	
	void Update () {
		
		// A slot that shows nothing leaves timer untouched, so such slots are skipped one per
		// frame. A shown slot holds the queue for TimeForEachAchievment.
		if(timer < 0.01 && isOn == true && achQueneNr < 16) {
			// takenCareOf is set further down, so the particle, sound and unlock fire at most once
			// per completed slot. Slots already complete at reset are never celebrated.
			if(cb.localSave.achievements[achQueneNr].score >= cb.localSave.achievements[achQueneNr].maxScore && takenCareOf[achQueneNr]==false) {
				achievmentCompleteParticle.Play();
				cb.sm.PlayUISound(0);
				SDKManager.instance.UnlockAchievement(achQueneNr);
			}
			
			
		
			if(AchievmenttDifference[achQueneNr] > MinimumToTurnOn[achQueneNr] && takenCareOf[achQueneNr]==false) {
				timer = TimeForEachAchievment;
				ShowOneAchievment(achQueneNr,false);
				numberDifference.text = "+ " + AchievmenttDifference[achQueneNr].ToString();
				// Slots 15 and 11 show the gain as a share of maxScore, truncated. For example, a
				// gain of 25 with maxScore 200 gives 0.125, which shows as "+ 12 %".
				if(achQueneNr == 15 || achQueneNr==11) {
					float percentageDifference = AchievmenttDifference[achQueneNr]/cb.localSave.achievements[achQueneNr].maxScore;
					int differencePercent = (int)(percentageDifference * 100f);
					numberDifference.text = "+ " + differencePercent + " %";
				} 
				// Slots 4 and 9 format the gain as minutes and seconds, using the first slide
				// button's converter.
				if(achQueneNr == 4 || achQueneNr==9)
				{
					numberDifference.text = ("+ " + sbm.slideButtons[0].ConvertFloatToMinuteSeconds(AchievmenttDifference[achQueneNr]));
				}
				// Gains of at most 1 take the label at entry 92 plus the slot, and larger gains
				// take 75 plus the slot. For slot 3 that is entry 95 or 78.
				if(AchievmenttDifference[achQueneNr] <= 1f) {
					numberDifference.text = numberDifference.text + "  " + loc.loc[achQueneNr+92].a;
				}
				else {
					numberDifference.text = numberDifference.text + "  " + loc.loc[achQueneNr+75].a;
				}
			}
			if(cb.localSave.achievements[achQueneNr].score >= cb.localSave.achievements[achQueneNr].maxScore) {
				takenCareOf[achQueneNr] = true;
			}
			achQueneNr ++;
		}
		
		if(timer > 0f && isOn == true) {
			timer -= Time.deltaTime;
		}
		
		// The banner hides once timer falls below TimeBetweenAchievments, and the next slot
		// appears below 0.01. With TimeForEachAchievment 3 and TimeBetweenAchievments 0.5, a slot
		// shows for about 2.5 s and then leaves a gap of about 0.5 s.
		if(timer < TimeBetweenAchievments) {
			sbm.batch[15].isOn = false;
			numberDifference.GetComponent<GUIText>().enabled = false;
		}
		
		if(ignition == true) {
			ignition = false;
			Initialize();
		}
	}
	
	public void Initialize() {
		// Rewinding to 0 lets Update walk all sixteen slots again.
		achQueneNr = 0;
		isOn = true;
		MakeAchivmentDifference();
	}
	
	
	public void ShowOneAchievment(int whichOne,bool precent) {
		cb.IncjetAchievmentDataToMainAchievButton(whichOne,precent);
		sbm.batch[15].isOn = true;
		numberDifference.GetComponent<GUIText>().enabled = true;
	}
	
	public void ResetAchievments() {
		oldAchievments = new float[16];
		newAchievments = new float[16];
		takenCareOf = new bool[16];
		for(int i=0;i<16;i++) {
			oldAchievments[i] = cb.localSave.achievements[i].score;
			newAchievments[i] = cb.localSave.achievements[i].score;
			
			
			if(cb.localSave.achievements[i].score >= cb.localSave.achievements[i].maxScore) {
				takenCareOf[i] = true;
			}
		}
		
	}
		
	/// <summary>
	/// Each gain is the current score minus the snapshot. The second loop then moves the snapshot
	/// to the current score, so the next call counts only later progress. For example, old 10 and
	/// now 14 gives a gain of 4, and old becomes 14.
	/// </summary>
	public void MakeAchivmentDifference() {
		AchievmenttDifference = new float[16];
		for(int i=0;i<16;i++) {
			newAchievments[i] = cb.localSave.achievements[i].score;
			AchievmenttDifference[i] = newAchievments[i] - oldAchievments[i];
		}
		
		for(int i=0;i<16;i++) {
			oldAchievments[i] = cb.localSave.achievements[i].score;
		}
	}
}
