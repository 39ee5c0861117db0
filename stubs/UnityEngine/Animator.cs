// Stand-in for the Unity engine: Animator, which keeps the triggers set on it (no state machine runs).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public readonly HashSet<int> triggers = new HashSet<int>();

		public static int StringToHash(string name)
		{
			int hash = 0;
			foreach (char c in name) hash = hash * 31 + c;
			return hash;
		}

		public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
		public void SetTrigger(int id) { triggers.Add(id); }
		public void ResetTrigger(string name) { triggers.Remove(StringToHash(name)); }
	}
}
