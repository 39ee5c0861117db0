// Stand-in for the Unity engine: AndroidJavaClass, a Java class of the plain device stand-in.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
