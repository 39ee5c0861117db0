// Stand-in for the Unity engine type UnityEngine.Ray.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}
}
