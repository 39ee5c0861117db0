// Stand-in for the Unity engine: RectTransform, the transform of a uGUI element.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}
}
