// Stand-in for the Unity engine: GUIText, a legacy screen text (the host prints it).
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}
}
