/*
 * Wraps Google Play Games sign-in, achievements and leaderboards plus Appodeal ads behind one
 * MonoBehaviour reached through a static instance. Awake publishes the instance, hooks a logging
 * handler onto the shared authentication callback and requests Android permissions. Start then
 * starts sign-in and after that initializes ads. Achievement and leaderboard calls find a
 * serialized entry by name and send its android_id to Play Games. When a non-skippable video
 * finishes, the stored "AdsSeen" count rises by one and is saved before AdDisplayManager is told.
 */
using UnityEngine;
using System;
using AppodealAds.Unity.Api;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Linq;



public class SDKManager : MonoBehaviour, AppodealAds.Unity.Common.INonSkippableVideoAdListener, AppodealAds.Unity.Common.IPermissionGrantedListener, AppodealAds.Unity.Common.IBannerAdListener
 {


	/// <summary>
	/// Set in Awake without any check, so with several managers the last one awakened wins. It is
	/// null before any Awake.
	/// </summary>
	public static SDKManager instance;
		/// <summary>
		/// Maps a name used by game code to platform ids. The calls in this class read only
		/// android_id.
		/// </summary>
		[System.Serializable]
		public class Achievement{
			public string name;
			public string iOS_id;
			public string android_id;
		}

	[System.Serializable]
	public class Leaderboard{
		public string name;
		public string iOS_id;
		public string android_id;
	}

	[System.Serializable]
	public class Purchase{
		public string name;
		public string iOS_id;
		public string android_id;
		public string currencyString;
		public double price;
		public string final_id;
		/// <summary>
		/// Reports the Android id. Example: name "Gems", price 0.99, currencyString "USD" and
		/// android_id "gems" give "Purchase: Gems Price:0.99 USD ID: gems", with the digits
		/// formatted for the current culture.
		/// </summary>
		public override string ToString ()
		{
			string curString = android_id;
		
			string myString = "Purchase: " + name + " Price:" + price.ToString () + " " + currencyString + " ID: " + curString;
			return myString;

		}
	}



	/// <summary>
	/// OnAuthenticationCallback is static and therefore shared by every SDKManager. Handlers stay
	/// subscribed until removed, and OnDestroy removes the one this object adds.
	/// </summary>
	[Header("Social")]

	public static Action<bool> OnAuthenticationCallback;
	public Achievement[] achievements;
	public Leaderboard[] leaderboard;
	public Purchase[] purchases;



	void Awake()
	{
		instance = this;

		OnAuthenticationCallback += AuthenticatedGPGSMethod;
		AppodealAds.Unity.Api.Appodeal.requestAndroidMPermissions(this);

	}
	void OnDestroy()
	{
		OnAuthenticationCallback -= AuthenticatedGPGSMethod;
	}
	void Start()
	{
		ConnectToSocial (false);
		InitAppodeal ();

	}

	void Update(){
	}


	/// <summary>
	/// Configures Play Games with saved games enabled and activates it on every call. It returns
	/// early if the local user is already signed in and otherwise starts authentication with the
	/// shared callback.
	/// </summary>
	public void ConnectToSocial(bool silent){

		Debug.Log ("GPGS Unavailable");
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration
			.Builder()
			.EnableSavedGames()
			.Build();
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate();


		if (Social.localUser.authenticated)
		{
			print("already authenticated");
			return;
		}

		// The delegate's current value is handed over here, so handlers subscribed after this call
		// are not notified of this attempt.
		PlayGamesPlatform.Instance.Authenticate(OnAuthenticationCallback, false);		 
	}

	public void AuthenticatedGPGSMethod(bool value){
		Debug.Log ("Auth Ended with result: " + value.ToString ());
	}

	/// <summary>
	/// Asks the Android package manager twice, through JNI, for a launch intent of the Play Games
	/// app. The first lookup only logs whether one exists. connectionResult stays 0 when the second
	/// call returns, whether or not it finds an intent, and becomes 9 when it throws. Only 0 yields
	/// true.
	/// </summary>
	public bool IsPlayServicesAvailable()
	{
			using AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			using AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			using AndroidJavaObject packageManager = currentActivity.Call <AndroidJavaObject>("getPackageManager");
			AndroidJavaObject intent = null;

			try
			{
				intent = packageManager.Call <AndroidJavaObject>("getLaunchIntentForPackage", new object[] {
					"com.google.android.play.games"
				});
			}
			catch (Exception ex)
			{
				Debug.Log ("exception" + ex.Message);
			}


		Debug.Log ("Is Play Games installed: " +(intent != null));
		intent?.Dispose();


			using AndroidJavaClass unityPlayer2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			using AndroidJavaObject currentActivity2 = unityPlayer2.GetStatic<AndroidJavaObject>("currentActivity");

			using AndroidJavaObject packageManager2 = currentActivity2.Call <AndroidJavaObject>("getPackageManager");
			AndroidJavaObject intent2 = null;
			int connectionResult = 0;


			try
			{
				intent2 = packageManager2.Call <AndroidJavaObject>("getLaunchIntentForPackage", new object[] {
					"com.google.android.play.games"
				});
				connectionResult = 0;
			}
			catch
			{
				// intent is null here 
				connectionResult = 9;
			}

		// Turns the code into a log line. The return value does not depend on this switch.
		switch (connectionResult)
			{

				case 0:
				Debug.Log ("Is Google Play Services Available?: YUP!");
					break;

				case 1:
				Debug.Log ("Is Google Play Services Available?: SERVICE MISSING");
					break;

				case 2:
				Debug.Log ("Is Google Play Services Available?: UPDATE REQUIRED");
					break;

				case 3:
				Debug.Log ("Is Google Play Services Available?: SERVICE DISABLED");
					break;

				case 18:
				Debug.Log ("Is Google Play Services Available?: SERVICE UPDATING");
					break;

				case 9:
				Debug.Log ("Is Google Play Services Available?: SERVICE INVALID");
					break;
			}

		intent2?.Dispose();
		return connectionResult == 0;
	}

	/// <summary>
	/// Reconnects if the check fails or nobody is signed in. It then always asks the local user to
	/// authenticate and opens the achievements screen from the callback, whether or not sign-in
	/// succeeded.
	/// </summary>
	public void ShowAchievements()
	{
		if(!IsPlayServicesAvailable() || !(Social.localUser.authenticated))
		{
			ConnectToSocial (false);
		}


		Social.localUser.Authenticate ((bool success) => {
			Social.ShowAchievementsUI ();
		});

	}
	/// <summary>
	/// Same flow as ShowAchievements, ending on the leaderboard screen.
	/// </summary>
	public void ShowLeaderboards()
	{
		if(!IsPlayServicesAvailable() || Social.localUser.authenticated == false)
		{
			ConnectToSocial (false);

		}
		Social.localUser.Authenticate ((bool success) => {
			Social.ShowLeaderboardUI ();
		});

	}





	public void TestIncrementAchievement(){
				PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID", 1, (bool success) => {
					// handle success or failure
				});
	}

	/// <summary>
	/// Uses the first entry whose name matches exactly. An unknown name is logged and nothing is
	/// sent. The callback ignores success.
	/// </summary>
	public void IncrementAchievement(string nameOfAchievement, int amount){

		Achievement achievement = achievements.FirstOrDefault (p => p.name == nameOfAchievement);
		if (achievement == null) {
			Debug.Log ("COULD NOT FIND ACHIEVEMENT WITH NAME: " + nameOfAchievement);
			return;
		}
		

		PlayGamesPlatform.Instance.IncrementAchievement(achievement.android_id, amount, (bool success) => {
			// handle success or failure
		});


	}

	/// <summary>
	/// An index outside the array throws. If an earlier entry shares the name, that earlier entry's
	/// id is the one unlocked.
	/// </summary>
	public void UnlockAchievement(int number){
		UnlockAchievement (achievements [number].name);

	}
	public void UnlockAchievement(string nameOfAchievement){
		
		Achievement achievement = achievements.FirstOrDefault (p => p.name == nameOfAchievement);
		if (achievement == null) {
			Debug.Log ("COULD NOT FIND ACHIEVEMENT WITH NAME: " + nameOfAchievement);
			return;
		}

		PlayGamesPlatform.Instance.UnlockAchievement(achievement.android_id, (bool success) => {
		});
	}
	/// <summary>
	/// An unknown leaderboard name is logged and the score is dropped.
	/// </summary>
	public void SubmitToLeaderboard(string nameOfLeaderboard, long score){

		Leaderboard leaderboard = this.leaderboard.FirstOrDefault (p => p.name == nameOfLeaderboard);
		if (leaderboard == null) {
			Debug.Log ("COULD NOT FIND ACHIEVEMENT WITH NAME: " + nameOfLeaderboard);
			return;
		}

		PlayGamesPlatform.Instance.ReportScore(score,leaderboard.android_id, (bool success) => {});

	}





	/// <summary>
	/// Initializes the ad SDK with non-skippable video OR'd with 16 as the ad-type mask, confirms
	/// skippable video, and registers this object for non-skippable video events.
	/// </summary>
	public void InitAppodeal(){

		AppodealAds.Unity.Api.Appodeal.initialize("YOUR_APPODEAL_APP_KEY", 
			 Appodeal.NON_SKIPPABLE_VIDEO | 16);
		Appodeal.confirm (Appodeal.SKIPPABLE_VIDEO);
		AppodealAds.Unity.Api.Appodeal.setNonSkippableVideoCallbacks (this);

	}


	public void showNonSkippableVideo(){
		AppodealAds.Unity.Api.Appodeal.show (Appodeal.NON_SKIPPABLE_VIDEO);
	}

	public void showBanner()
	{
		AppodealAds.Unity.Api.Appodeal.show (16, "banner_button_click");
	}

	public void hideBanner()
	{
		AppodealAds.Unity.Api.Appodeal.hide (4);
	}


	public void onBannerLoaded(){
		UnityEngine.Debug.Log ("Banner loaded");
	}
	public void onBannerFailedToLoad(){
		UnityEngine.Debug.Log ("Banner failed");
	}
	public void onBannerShown(){
		UnityEngine.Debug.Log ("Banner opened");
	}	
	public void onBannerClicked(){
		UnityEngine.Debug.Log ("banner clicked");
	}
	public void onNonSkippableVideoLoaded(){
		UnityEngine.Debug.Log ("NonSkippable Video loaded");
	}
	public void onNonSkippableVideoFailedToLoad(){
		UnityEngine.Debug.Log ("NonSkippable Video failed");
	}
	public void onNonSkippableVideoShown(){
		UnityEngine.Debug.Log ("NonSkippable Video opened");
	}
	public void onNonSkippableVideoClosed(){
		UnityEngine.Debug.Log ("NonSkippable Video closed");
	}
	/// <summary>
	/// Only this finished event counts as a watched ad. The count is saved to storage before
	/// AdDisplayManager.AdFinished runs.
	/// </summary>
	public void onNonSkippableVideoFinished(){
		UnityEngine.Debug.Log ("NonSkippable Video finished");
		StorageManager.instance.AddToINTDictValue ("AdsSeen", 1);
		StorageManager.instance.Save ();
		UnityEngine.Debug.Log ("Ads seen total:" + StorageManager.instance.GetINTDictValue ("AdsSeen").ToString());
		AdDisplayManager.instance.AdFinished ();

	}

	/// <summary>
	/// Receives the result of the permission request made in Awake. 0 is logged as granted and any
	/// other value as refused.
	/// </summary>
	public void writeExternalStorageResponse(int result)
	{
		if (result == 0) 
		{
			UnityEngine.Debug.Log ("WRITE_EXTERNAL_STORAGE permission granted");
		} 
		else
		{
			UnityEngine.Debug.Log ("WRITE_EXTERNAL_STORAGE permission grant refused");
		}
	}

	public void accessCoarseLocationResponse(int result)
	{
		if (result == 0) 
		{
			UnityEngine.Debug.Log ("ACCESS_COARSE_LOCATION permission granted");
		} 
		else
		{
			UnityEngine.Debug.Log ("ACCESS_COARSE_LOCATION permission grant refused");
		}
	}


}
