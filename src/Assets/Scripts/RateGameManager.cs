/*
 * Decides when to offer a rating prompt. After totalTime seconds of play it flags a prompt, unless
 * StorageManager records the game as rated. ProbeForRate shows the window at most once until
 * Initialize is called. Rate and Later both restart the timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RateGameManager : MonoBehaviour {

	public static RateGameManager instance;
	public float rateTimer = 0f;
	public float totalTime =500f;
	public int amountOfJumps;

	public bool rateMaybe;

	public UIAnimator windowEnabler;
	public bool decision;

	// Use this for initialization
	void Awake () {
		instance = this;

	}

	void Start()
	{
	}
	// Update is called once per frame
	public void Update () {

		UpdateRateTimer();
		
	}

	public void UpdateRateTimer()
	{
		rateTimer += Time.deltaTime;
		
		// With the default 500, the prompt becomes possible after 500 seconds. Once rated, the
		// component disables itself, so Update stops running.
		if (rateTimer > totalTime)
		{
			if (StorageManager.instance.GetINTDictValue("GameRated") == 0)
			{
				rateMaybe = true;
			}
			else
			{
				enabled = false;
			}
		}
		else
		{
			rateMaybe = false;
		}
	}

		/// <summary>
		/// Reports the current rateMaybe through the out parameter. The decision latch makes only
		/// the first qualifying probe after Initialize change the window.
		/// </summary>
		public void ProbeForRate(out bool areWeRating)
	{
		areWeRating = rateMaybe;

		if (decision)
		{
			return;
		}

		if (rateMaybe == false)
		{
			return;
		}
		//rate game
		if (StorageManager.instance.GetINTDictValue("GameRated") > 0)
		{
			Debug.Log("The game has already been rated");
			areWeRating = false;
			windowEnabler.active = false;
		}
		else
		{
			Debug.Log("The game has not been rated yet - activating rating window");
			windowEnabler.active = true;
		}
		decision = true;

	}

	public void Rate()
	{
		Debug.Log("clicked Rate");
		Application.OpenURL("market://details?id=com.JalriZo.Test");
		// Incrementing GameRated makes it nonzero, which blocks future prompts; the immediate Save
		// persists it.
		StorageManager.instance.AddToINTDictValue("GameRated", 1);
		StorageManager.instance.Save();
		windowEnabler.active = false;
		rateTimer = 0f;
	}

	public void Initialize()
	{
		decision = false;
	}

	public void Later()
	{
		Debug.Log("clicked Later");
		windowEnabler.active = false;
		// Restarting the timer delays the next possible prompt by another totalTime seconds.
		rateTimer = 0f;

	}
}
