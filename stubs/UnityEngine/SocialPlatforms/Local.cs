// Stand-in for the Unity engine: Local, Social's default platform before another is activated.
namespace UnityEngine.SocialPlatforms
{
	public class Local : ISocialPlatform
	{
		readonly LocalUser user = new LocalUser();
		public ILocalUser localUser { get { return user; } }
		public void ShowAchievementsUI() { Debug.Log("Social (local): achievements UI"); }
		public void ShowLeaderboardUI() { Debug.Log("Social (local): leaderboard UI"); }
	}
}
