// Stand-in for the Unity engine: the UnityEngine.SocialPlatforms.GameCenter namespace (iOS only; named in a using).
namespace UnityEngine.SocialPlatforms.GameCenter
{
	internal static class Placeholder { }
}
