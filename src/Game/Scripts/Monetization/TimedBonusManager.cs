using System;
using UnityEngine;

namespace Game.Scripts.Monetization
{
	/// <summary>
	/// Keeps the time of the next timed bonus in PlayerPrefs, so it survives a restart.
	/// </summary>
	public class TimedBonusManager
	{
		private const string NEXT_BONUS_KEY = "nextTimeBonus";
		private static readonly TimeSpan BONUS_INTERVAL = TimeSpan.FromHours(1);

		/// <summary>
		/// TimedBonusManager Singleton
		/// </summary>
		public static TimedBonusManager Instance;

		public TimedBonusManager()
		{
			Instance = this;
		}

		/// <summary>
		/// Ready when no time is saved yet, or the saved time has passed.
		/// </summary>
		public bool ReadyToCollect
		{
			get { return TimeLeft() <= TimeSpan.Zero; }
		}

		public void SetNextTimeBonus()
		{
			PlayerPrefs.SetString(NEXT_BONUS_KEY, (DateTime.UtcNow + BONUS_INTERVAL).Ticks.ToString());
			PlayerPrefs.Save();
		}

		/// <summary>
		/// The time left as "hh:mm:ss", zero once ready.
		/// </summary>
		public string GetFormattedTime()
		{
			TimeSpan left = TimeSpan.FromTicks(Math.Max(TimeLeft().Ticks, 0));
			return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
		}

		private TimeSpan TimeLeft()
		{
			if (!PlayerPrefs.HasKey(NEXT_BONUS_KEY))
			{
				return TimeSpan.Zero;
			}
			return new DateTime(long.Parse(PlayerPrefs.GetString(NEXT_BONUS_KEY)), DateTimeKind.Utc) - DateTime.UtcNow;
		}
	}
}
