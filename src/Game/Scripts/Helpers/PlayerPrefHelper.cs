using UnityEngine;

namespace Game.Scripts.Helpers
{
	public class PlayerPrefHelper
	{
		private const string SOUND_FX_KEY = "soundFX";

		/// <summary>
		/// PlayerPrefHelper Singleton
		/// </summary>
		public static PlayerPrefHelper Instance;

		public PlayerPrefHelper()
		{
			Instance = this;
		}

		public void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Sound is on until it is set off.
		/// </summary>
		public bool GetSoundFXPreference()
		{
			return PlayerPrefs.GetInt(SOUND_FX_KEY, 1) == 1;
		}

		public void SetSoundFXPreference(int value)
		{
			SetInt(SOUND_FX_KEY, value);
		}
	}
}
