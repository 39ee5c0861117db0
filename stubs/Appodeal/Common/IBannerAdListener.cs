// Stand-in for the Appodeal SDK: the listener of banner ads (the game never registers one).
namespace AppodealAds.Unity.Common
{
	public interface IBannerAdListener { }
}
