/*
 * Counts seconds every frame. FireAdMaybe asks for the video only once the delay has passed, and
 * AdFinished restarts the count and has the AdWatcherMultiplier on the same object refresh.
 */
using UnityEngine;

// Shows a non-skippable video (through SDKManager) when secondsDelayBetweenAds have passed since the last one.
public class AdDisplayManager : MonoBehaviour {

	public static AdDisplayManager instance;
	public float secondsDelayBetweenAds;

	private float secondsSinceLastAd;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		secondsSinceLastAd += Time.deltaTime;
	}

	public void FireAdMaybe()
	{
		if (secondsSinceLastAd < secondsDelayBetweenAds)
		{
			// The cast truncates, so a delay of 60 with 12.7 seconds counted logs 47s.
			Debug.Log("No ad yet: " + (int)(secondsDelayBetweenAds - secondsSinceLastAd) + "s till the next one");
			return;
		}
		SDKManager.instance.showNonSkippableVideo();
	}

	public void AdFinished()
	{
		secondsSinceLastAd = 0f;
		GetComponent<AdWatcherMultiplier>().RefreshSecondsTillNextAdAndMultipier();
	}
}
