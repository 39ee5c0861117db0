// Stand-in for the Unity engine type UnityEngine.Bounds.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Bounds also has size, Contains and Encapsulate, which are absent here.
	/// </summary>
	[Serializable]
	public struct Bounds
	{
		public Vector3 center, extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		// slab test; distance is 0 when the ray starts inside
		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = 0f, far = float.PositiveInfinity;
			distance = 0f;
			Vector3 a0 = min, a1 = max;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], lo = a0[i], hi = a1[i];
				if (Mathf.Abs(d) < 1e-8f)
				{
					if (o < lo || o > hi) return false;
					continue;
				}
				float t0 = (lo - o) / d, t1 = (hi - o) / d;
				if (t0 > t1) { float t = t0; t0 = t1; t1 = t; }
				near = Mathf.Max(near, t0);
				far = Mathf.Min(far, t1);
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}
}
