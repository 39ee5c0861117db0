// Stand-in for Google Play Games: the client configuration made by its Builder.
namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public bool savedGamesEnabled;

		public class Builder
		{
			bool savedGames;

			public Builder EnableSavedGames()
			{
				savedGames = true;
				return this;
			}

			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration { savedGamesEnabled = savedGames }; }
		}
	}
}
