// Stand-in for the Appodeal SDK: the ad service. No real ads: a shown non-skippable video runs the
// listener's shown, finished and closed callbacks at once; other ad types only log.
using UnityEngine;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int SKIPPABLE_VIDEO = 2;
		public const int NON_SKIPPABLE_VIDEO = 128;

		static int initializedTypes;
		static INonSkippableVideoAdListener nonSkippableVideoListener;

		public static void requestAndroidMPermissions(IPermissionGrantedListener listener)
		{
			listener.writeExternalStorageResponse(0);
			listener.accessCoarseLocationResponse(0);
		}

		public static void initialize(string appKey, int adTypes)
		{
			initializedTypes |= adTypes;
			Debug.Log("Appodeal: initialized ad types " + adTypes);
		}

		public static void confirm(int adTypes) { Debug.Log("Appodeal: confirmed ad types " + adTypes); }

		public static void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener listener) { nonSkippableVideoListener = listener; }

		public static bool show(int adTypes) { return show(adTypes, "default"); }

		public static bool show(int adTypes, string placement)
		{
			// Here a show needs only an initialized type and never a loaded ad, unlike the SDK,
			// where show returns false when no ad is ready.
			if ((initializedTypes & adTypes) == 0)
			{
				Debug.Log("Appodeal: ad types " + adTypes + " not initialized");
				return false;
			}
			Debug.Log("Appodeal: showing ad types " + adTypes + " at " + placement);
			if ((adTypes & NON_SKIPPABLE_VIDEO) != 0 && nonSkippableVideoListener != null)
			{
				nonSkippableVideoListener.onNonSkippableVideoShown();
				nonSkippableVideoListener.onNonSkippableVideoFinished();
				nonSkippableVideoListener.onNonSkippableVideoClosed();
			}
			return true;
		}

		public static void hide(int adTypes) { Debug.Log("Appodeal: hid ad types " + adTypes); }
	}
}
