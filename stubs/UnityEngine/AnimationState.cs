// Stand-in for the Unity engine: AnimationState, one named clip of an Animation (length is the clip's, set by the scene).
namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public WrapMode wrapMode;
		public float time;
		public float length;
	}
}
