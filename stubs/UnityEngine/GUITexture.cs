// Stand-in for the Unity engine: GUITexture, a legacy screen image (the host prints its texture's name).
namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}
}
