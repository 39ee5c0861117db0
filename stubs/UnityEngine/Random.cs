// Stand-in for the Unity engine type UnityEngine.Random.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }

		// min inclusive, max exclusive (also when max < min); min when they are equal
		public static int Range(int min, int max) { return min + (int)(rng.NextDouble() * ((long)max - min)); }
	}
}
