// Stand-in for the Unity engine: AudioSource, which logs the clip it plays and plays it for the clip's length (no sound).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public float volume = 1f;
		bool playing;
		float startTime;

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || (Time.realtimeSinceStartup - startTime) * Mathf.Abs(pitch) < clip.length); }
		}

		public void Play()
		{
			if (clip == null) return;
			Debug.Log("AudioSource.Play: " + clip.name);
			playing = true;
			startTime = Time.realtimeSinceStartup;
		}
		public void Stop() { playing = false; }
	}
}
