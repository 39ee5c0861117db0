// Stand-in for the Unity engine: Application (quit ends the loop, OpenURL logs, LoadLevel reloads the scene).
namespace UnityEngine
{
	public static class Application
	{
		public static void Quit() { EngineLoop.Quit(); }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void LoadLevel(string name) { EngineLoop.LoadLevel(name); }
	}
}
