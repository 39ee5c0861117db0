// Stand-in for Google Play Games: where saved-game data is read from (the stand-in has one folder for both).
namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork }
}
