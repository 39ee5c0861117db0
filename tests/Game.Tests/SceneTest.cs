/*
 * Each test's constructor silences and clears the log, gives PlayerPrefs a new temporary file and
 * starts the host, so tests share no saves; parallel runs are off because this state is static.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host's scene with a fresh PlayerPrefs file and drives it.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Debug.echo = false;
		Debug.Logs.Clear();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "cartgame-test-" + System.Guid.NewGuid() + ".json");
		Host.Start();
	}

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static CartBehav Cart { get { return Find<CartBehav>("CartContainer"); } }
	protected static void Frames(int n) { Host.Frames(n); }
	protected static string Run(string command) { return Host.Command(command); }
}
