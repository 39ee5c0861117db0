// Stand-in for the Unity engine: Camera, a perspective view of the Screen from its transform (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> cameras = new List<Camera>();
		public float fieldOfView = 60f;

		public Camera() { cameras.Add(this); }

		public static Camera main
		{
			get { return cameras.Find(c => c != null && c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera"); }
		}

		// fieldOfView is the vertical angle; the ray starts at the camera and goes through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			var local = new Vector3((2f * position.x / Screen.width - 1f) * tan * Screen.width / Screen.height, (2f * position.y / Screen.height - 1f) * tan, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
