// Stand-in for Google Play Games: saved games kept in a folder (GAME_SAVEDGAMES_DIR, default <temp>/cartgame-savedgames).
// <name>.sav is the stored copy. <name>.unmerged.sav is a copy uploaded from another device and not merged yet:
// opening calls the conflict callback when it differs from the stored copy, and the chosen copy is stored.
// Answers come a moment later through PlayGamesHelperObject.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
	internal class FolderSavedGameClient : ISavedGameClient
	{
		class Metadata : ISavedGameMetadata
		{
			public string name;
			public byte[] data;
			public override string ToString() { return name; }
		}

		class Resolver : IConflictResolver
		{
			public Action<ISavedGameMetadata> choose;
			public void ChooseMetadata(ISavedGameMetadata chosenMetadata) { choose(chosenMetadata); }
		}

		static string Folder
		{
			get { return Environment.GetEnvironmentVariable("GAME_SAVEDGAMES_DIR") ?? Path.Combine(Path.GetTempPath(), "cartgame-savedgames"); }
		}

		static string FilePath(string name, string kind) { return Path.Combine(Folder, name + kind); }

		// Runs a file operation; a file system failure is answered with InternalError.
		static SavedGameRequestStatus Try(Action operation)
		{
			try
			{
				operation();
				return SavedGameRequestStatus.Success;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				Debug.Log("Saved games: " + e.Message);
				return SavedGameRequestStatus.InternalError;
			}
		}

		/// <summary>
		/// source is ignored here; the Play Games client uses it to choose between cached and
		/// network data.
		/// </summary>
		public void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict,
			ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
		{
			PlayGamesHelperObject.RunLater(() => Open(filename, prefetchDataOnConflict, conflictCallback, completedCallback));
		}

		static void Open(string filename, bool prefetchDataOnConflict, ConflictCallback conflictCallback,
			Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
		{
			string storedPath = FilePath(filename, ".sav"), unmergedPath = FilePath(filename, ".unmerged.sav");
			byte[] stored = null, unmerged = null;
			var status = Try(() => {
				stored = File.Exists(storedPath) ? File.ReadAllBytes(storedPath) : new byte[0];
				unmerged = File.Exists(unmergedPath) ? File.ReadAllBytes(unmergedPath) : null;
				if (unmerged != null && unmerged.SequenceEqual(stored))
				{
					File.Delete(unmergedPath);
					unmerged = null;
				}
			});
			if (status != SavedGameRequestStatus.Success || unmerged == null)
			{
				completedCallback(status, new Metadata { name = filename, data = stored });
				return;
			}
			Debug.Log("Saved games: " + filename + " has an unmerged copy that differs from the stored one");
			var resolver = new Resolver { choose = chosen => {
				byte[] data = ((Metadata)chosen).data;
				var written = Try(() => { File.WriteAllBytes(storedPath, data); File.Delete(unmergedPath); });
				completedCallback(written, new Metadata { name = filename, data = data });
			} };
			conflictCallback(resolver, new Metadata { name = filename, data = stored }, prefetchDataOnConflict ? stored : null,
				new Metadata { name = filename + " (unmerged)", data = unmerged }, prefetchDataOnConflict ? unmerged : null);
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			PlayGamesHelperObject.RunLater(() => completedCallback(SavedGameRequestStatus.Success, ((Metadata)metadata).data));
		}

		/// <summary>
		/// updateForMetadata is ignored here, so description, played time and cover image are not
		/// kept, while the Play Games client saves them with the data.
		/// </summary>
		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			string name = ((Metadata)metadata).name;
			PlayGamesHelperObject.RunLater(() => {
				var status = Try(() => { Directory.CreateDirectory(Folder); File.WriteAllBytes(FilePath(name, ".sav"), updatedBinaryData); });
				callback(status, new Metadata { name = name, data = updatedBinaryData });
			});
		}
	}
}
