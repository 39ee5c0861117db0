// Stand-in for the Unity engine: Material, which keeps the shader properties set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

		/// <summary>
		/// Values are only kept here; in Unity they also reach the shader.
		/// </summary>
		public void SetColor(string name, Color value) { colors[name] = value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public void SetTextureOffset(string name, Vector2 value) { textureOffsets[name] = value; }
	}
}
