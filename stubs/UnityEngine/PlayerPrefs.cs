// Stand-in for the Unity engine: PlayerPrefs, kept in a JSON file so progress survives a restart.
// The file is named by the environment variable CARTGAME_PLAYERPREFS (default: PlayerPrefs.json in the
// user's local application data folder, under CartGame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			/// <summary>
			/// Ints and strings live in separate maps, so one key can hold both, unlike Unity,
			/// where a later set replaces it.
			/// </summary>
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store;
		static string path;

		public static string FilePath
		{
			get
			{
				return path ?? (path = Environment.GetEnvironmentVariable("CARTGAME_PLAYERPREFS") ??
					System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CartGame", "PlayerPrefs.json"));
			}
			set { path = value; store = null; }
		}

		static Store Data
		{
			get
			{
				if (store == null)
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return store;
			}
		}

		public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out var v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out var v) ? v : defaultValue; }
		/// <summary>
		/// Each set writes the whole file at once, unlike Unity, which writes to disk on Save or at
		/// quit.
		/// </summary>
		public static void SetInt(string key, int value) { Data.ints[key] = value; Save(); }
		public static void SetString(string key, string value) { Data.strings[key] = value; Save(); }
		public static void DeleteAll() { store = new Store(); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(FilePath)));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}
	}
}
