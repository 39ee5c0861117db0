// Stand-in for the Unity engine: AudioClip, a named sound of a length in seconds (no samples).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}
}
