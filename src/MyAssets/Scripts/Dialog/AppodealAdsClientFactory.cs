/*
 * Supplies the ads client; every call returns a new Android client, with no platform check.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

using UnityEngine;
using AppodealAds.Unity.Android;



namespace AppodealAds.Unity
{
	class AppodealAdsClientFactory
	{
        internal static IAppodealAdsClient GetAppodealAdsClient()
        {
            return new AndroidAppodealClient();
        }
    }
}
