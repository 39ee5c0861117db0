// Stand-in for the Unity engine: AnimationEvent, a function name called at a time of a clip.
namespace UnityEngine
{
	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}
}
