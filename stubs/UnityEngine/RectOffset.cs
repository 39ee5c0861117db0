// Stand-in for the Unity engine type UnityEngine.RectOffset.
using System;

namespace UnityEngine
{
	[Serializable]
	public class RectOffset
	{
		public int right;
	}
}
