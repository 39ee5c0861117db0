// Stand-in for the Unity engine: UnityEngine.UI.Image, a uGUI image with its fill amount.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public float fillAmount = 1f;
	}
}
