// Stand-in for the Unity engine: FilterMode of a texture.
namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear }
}
