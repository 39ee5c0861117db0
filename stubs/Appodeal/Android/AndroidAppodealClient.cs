// Stand-in for the Appodeal SDK: the Android ad client (the stand-in Appodeal class does the work itself).
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Android
{
	public class AndroidAppodealClient : IAppodealAdsClient { }
}
