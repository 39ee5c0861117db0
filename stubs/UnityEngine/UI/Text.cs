// Stand-in for the Unity engine: UnityEngine.UI.Text, a uGUI text.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
	}
}
