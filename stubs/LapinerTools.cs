// Stand-in for the LapinerTools Steam leaderboard package: each board keeps the current user's
// score in memory (KeepBest keeps the higher, ForceUpdate replaces it), prints one line an upload,
// and a download answers with the current user's entry.
using System;
using System.Collections.Generic;
using Steamworks;

namespace LapinerTools.Steam.Data
{
	public class LeaderboardsScoreEntry
	{
		public int Score;
		public bool IsCurrentUserScore;
	}

	public class LeaderboardsDownloadedScoresEventArgs
	{
		public List<LeaderboardsScoreEntry> Scores = new List<LeaderboardsScoreEntry>();
	}

	public class LeaderboardsUploadedScoreEventArgs
	{
	}

	public class SteamLeaderboardsMain
	{
		public static readonly SteamLeaderboardsMain Instance = new SteamLeaderboardsMain();
		private readonly Dictionary<string, int> scores = new Dictionary<string, int>();
		public ELeaderboardUploadScoreMethod ScoreUploadMethod = ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest;
		public ELeaderboardDataRequest ScoreDownloadSource;

		public void UploadScore(string leaderboardName, int score, Action<LeaderboardsUploadedScoreEventArgs> onUploaded)
		{
			int best;
			if (ScoreUploadMethod == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate || !scores.TryGetValue(leaderboardName, out best) || score > best)
			{
				scores[leaderboardName] = score;
			}
			Console.WriteLine("Steam: uploaded " + score + " to " + leaderboardName + ", board score " + scores[leaderboardName]);
			onUploaded(new LeaderboardsUploadedScoreEventArgs());
		}

		public void DownloadScores(string leaderboardName, Action<LeaderboardsDownloadedScoresEventArgs> onDownloaded)
		{
			LeaderboardsDownloadedScoresEventArgs args = new LeaderboardsDownloadedScoresEventArgs();
			int score;
			if (scores.TryGetValue(leaderboardName, out score))
			{
				args.Scores.Add(new LeaderboardsScoreEntry { Score = score, IsCurrentUserScore = true });
			}
			onDownloaded(args);
		}
	}
}
