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

		public Color color { get { Color c; return colors.TryGetValue("_Color", out c) ? c : Color.white; } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { Texture t; textures.TryGetValue("_MainTex", out t); return t; } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { Vector2 o; textureOffsets.TryGetValue("_MainTex", out o); return o; } set { SetTextureOffset("_MainTex", value); } }

		public void SetColor(string name, Color value) { colors[name] = value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public void SetTextureOffset(string name, Vector2 value) { textureOffsets[name] = value; }
	}
}
