// Stand-in for Google Play Games: the result of a saved-game request.
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success = 1, InternalError = -2 }
}
