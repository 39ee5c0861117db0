// Stand-in for the Unity engine: UnityEngine.SceneManagement, which the scripts import but do not call.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
