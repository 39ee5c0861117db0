// Stand-in for the Unity engine: UnityEngine.UI.Graphic, a coloured uGUI element (nothing is drawn).
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}
}
