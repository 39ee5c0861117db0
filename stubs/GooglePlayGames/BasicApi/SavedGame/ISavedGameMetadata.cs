// Stand-in for Google Play Games: a saved game as an opened handle (the game only prints it).
namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata { }
}
