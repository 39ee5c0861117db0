// Stand-in for the Unity engine type UnityEngine.WrapMode.
namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1 }
}
