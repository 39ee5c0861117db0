// Stand-in for Google Play Games: the saved-games client.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// Declares only three of the library interface's methods; it also has Delete.
	/// </summary>
	public interface ISavedGameClient
	{
		void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict,
			ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}
}
