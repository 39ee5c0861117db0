/*
 * Turns the stored count of watched ads, read through StorageManager under "AdsSeen", into two
 * values via inspector curves. One is the delay before the next ad, pushed into the sibling
 * AdDisplayManager. The other is a cash multiplier, shown in the UI with the ad count.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdWatcherMultiplier : MonoBehaviour {

	public AnimationCurve secondsTillNextAdCurve;
	public AnimationCurve CashMultiplierCurve;

	public Text multiplierTxt;
	public Text AdsWatched;

	public UIAnimator multiplierWindowShower;
	// Use this for initialization
	void Start () {
		
		RefreshSecondsTillNextAdAndMultipier();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	[ContextMenu("Referesh")]
	public void RefreshSecondsTillNextAdAndMultipier()
	{
		int adsCount = StorageManager.instance.GetINTDictValue("AdsSeen");


		// The int cast drops the fraction, so a curve value of 45.8 becomes a 45 second delay.
		float newSeconds = (int)secondsTillNextAdCurve.Evaluate((float) adsCount);
		GetComponent<AdDisplayManager>().secondsDelayBetweenAds = newSeconds;


		//CASH MULT
		float newAdMulti = GetAdWatchBasedCashMultiplier();

		Debug.Log("Ads seen so far: " + adsCount + "\nTime Till next Ad: " + newSeconds + "s\nAd Multiplier: " + newAdMulti);
	
		multiplierTxt.text = newAdMulti.ToString() + " X";
		AdsWatched.text = adsCount.ToString();

	}

	public float GetAdWatchBasedCashMultiplier()
	{
		int adsCount = StorageManager.instance.GetINTDictValue("AdsSeen");

		// Truncates to one decimal place: a curve value of 1.27 becomes 12.7, then 12, then 1.2.
		float newAdMulti = CashMultiplierCurve.Evaluate((float) adsCount);
		newAdMulti *= 10f;
		newAdMulti = (int) newAdMulti;
		newAdMulti /= 10f;

		return newAdMulti;


	}

	public void SetActiveShower(bool activate)
	{
		// A request to show the window while no ads have been watched leaves it as it was; hiding
		// always applies.
		if(activate && StorageManager.instance.GetINTDictValue("AdsSeen") > 0)
		{
			multiplierWindowShower.active = true;
		}

		if(activate == false)
		{
			multiplierWindowShower.active = false;
		}
	}
	

	
}
