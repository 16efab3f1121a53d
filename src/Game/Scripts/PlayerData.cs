using Game.Scripts.Helpers;
using UnityEngine;

namespace Game.Scripts
{
	/// <summary>
	/// The player's saved credits, under the key that GameScreen.SavePlayerCredits writes.
	/// </summary>
	public class PlayerData
	{
		private const string CREDITS_KEY = "playerCredits";

		/// <summary>
		/// PlayerData Singleton
		/// </summary>
		public static PlayerData Instance;

		public PlayerData()
		{
			Instance = this;
		}

		public int Credits
		{
			get { return PlayerPrefs.GetInt(CREDITS_KEY); }
			set { PlayerPrefHelper.Instance.SetInt(CREDITS_KEY, value); }
		}
	}
}
