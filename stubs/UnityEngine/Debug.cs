// Stand-in for the Unity engine: Debug, the player's log (printed and kept for the host and tests).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static readonly List<string> Logs = new List<string>();
		public static bool echo = true;
		public static void Log(object message) { Write("[log] " + message); }
		public static void LogError(object message) { Write("[error] " + message); }
		static void Write(string line)
		{
			lock (Logs) Logs.Add(line);
			if (echo) System.Console.WriteLine(line);
		}
	}
}
