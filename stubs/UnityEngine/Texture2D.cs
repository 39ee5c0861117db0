// Stand-in for the Unity engine: Texture2D, an image held as a Color[] of width x height, rows from the bottom.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		readonly Color[] pixels;

		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				System.Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				System.Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
		}

		public void Apply() { }
	}
}
