// Stand-in for the Unity engine: Screen, a landscape phone screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool autorotateToLandscapeLeft;
		public static bool autorotateToLandscapeRight;
	}
}
