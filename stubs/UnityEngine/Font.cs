// Stand-in for the Unity engine: Font, known by its name.
namespace UnityEngine
{
	public class Font : Object
	{
	}
}
