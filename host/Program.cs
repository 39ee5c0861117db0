using System;
using UnityEngine;

// The start: stands in for the Unity player on a device. Reads commands, one a line (see README.md).
public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null)
			Console.Write(Host.Command(line));
		if (!EngineLoop.quitRequested) Application.Quit();
	}
}
