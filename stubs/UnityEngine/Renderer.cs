// Stand-in for the Unity engine: Renderer, whether an object is drawn and with which materials (nothing is drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
	}
}
