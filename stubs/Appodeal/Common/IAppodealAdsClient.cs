// Stand-in for the Appodeal SDK: the platform ad client that the game's AppodealAdsClientFactory returns.
namespace AppodealAds.Unity.Common
{
	public interface IAppodealAdsClient { }
}
