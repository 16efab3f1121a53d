// Stand-in for Steamworks.NET and its SteamManager: the Steam client counts as running, the game
// language comes from the STEAM_LANGUAGE environment variable ("english" when unset), and
// achievements are remembered in memory and printed.
using System;
using System.Collections.Generic;

public class SteamManager
{
	public static bool Initialized
	{
		get { return true; }
	}
}

namespace Steamworks
{
	public enum ELeaderboardUploadScoreMethod
	{
		k_ELeaderboardUploadScoreMethodKeepBest,
		k_ELeaderboardUploadScoreMethodForceUpdate
	}

	public enum ELeaderboardDataRequest
	{
		k_ELeaderboardDataRequestGlobalAroundUser
	}

	public static class SteamApps
	{
		public static string GetCurrentGameLanguage()
		{
			return Environment.GetEnvironmentVariable("STEAM_LANGUAGE") ?? "english";
		}
	}

	public static class SteamUserStats
	{
		private static readonly HashSet<string> achievements = new HashSet<string>();

		public static bool SetAchievement(string name)
		{
			achievements.Add(name);
			Console.WriteLine("Steam: achievement " + name);
			return true;
		}

		public static bool GetAchievement(string name, out bool achieved)
		{
			achieved = achievements.Contains(name);
			return true;
		}

		public static bool StoreStats()
		{
			return true;
		}
	}
}
