// Stand-in for the Unity engine: TextMesh, a text shown in the 3D scene (the host prints it).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
	}
}
