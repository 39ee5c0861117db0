// Stand-in for Google Play Games: the platform. Sign-in answers as a signed-in local player; achievements and
// leaderboard scores are remembered and logged; saved games are kept in a folder (FolderSavedGameClient).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		public static bool DebugLogEnabled { get; set; }

		readonly PlayGamesClientConfiguration configuration;
		readonly LocalUser user = new LocalUser();
		readonly ISavedGameClient savedGameClient = new FolderSavedGameClient();
		readonly Dictionary<string, int> achievementSteps = new Dictionary<string, int>();
		readonly HashSet<string> unlockedAchievements = new HashSet<string>();
		readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

		PlayGamesPlatform(PlayGamesClientConfiguration configuration) { this.configuration = configuration; }

		public static PlayGamesPlatform Instance
		{
			get { return instance ?? (instance = new PlayGamesPlatform(new PlayGamesClientConfiguration())); }
		}

		// SDKManager calls this on every ConnectToSocial: the first instance stays, with its signed-in player.
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (instance == null)
				instance = new PlayGamesPlatform(configuration);
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public ISavedGameClient SavedGame { get { return configuration.savedGamesEnabled ? savedGameClient : null; } }

		static void Log(string message)
		{
			if (DebugLogEnabled)
				Debug.Log("Play Games: " + message);
		}

		public void Authenticate(Action<bool> callback, bool silent)
		{
			Log("signing in the local player");
			user.Authenticate(callback);
		}

		// Like the service, progress and scores count only for a signed-in player; the callback says whether they did.
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			if (user.authenticated)
			{
				achievementSteps.TryGetValue(achievementID, out int total);
				achievementSteps[achievementID] = total + steps;
				Log("achievement " + achievementID + " at " + (total + steps) + " steps");
			}
			callback(user.authenticated);
		}

		public void UnlockAchievement(string achievementID, Action<bool> callback)
		{
			if (user.authenticated && unlockedAchievements.Add(achievementID))
				Log("achievement " + achievementID + " unlocked");
			callback(user.authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				bestScores.TryGetValue(board, out long best);
				bestScores[board] = Math.Max(best, score);
				Log("score " + score + " on " + board + ", best " + bestScores[board]);
			}
			callback(user.authenticated);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Play Games achievements: unlocked [" + string.Join(", ", unlockedAchievements) + "], steps ["
				+ string.Join(", ", achievementSteps) + "]");
		}

		public void ShowLeaderboardUI() { Debug.Log("Play Games leaderboards: [" + string.Join(", ", bestScores) + "]"); }
	}
}
