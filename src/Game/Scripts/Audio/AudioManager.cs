using Game.Scripts.Helpers;
using UnityEngine;

namespace Game.Scripts.Audio
{
	/// <summary>
	/// Plays the clips under Resources/Audio, muted from the start when the sound preference is off.
	/// </summary>
	public class AudioManager
	{
		private const string AUDIO_PATH = "Audio/";

		/// <summary>
		/// AudioManager Singleton
		/// </summary>
		public static AudioManager Instance;

		private AudioSource audioSource;
		private bool muted;

		public AudioManager(AudioSource audioSource)
		{
			Instance = this;
			this.audioSource = audioSource;
			muted = !PlayerPrefHelper.Instance.GetSoundFXPreference();
		}

		public void PlaySound(string soundId)
		{
			if (muted)
			{
				return;
			}
			audioSource.PlayOneShot(Resources.Load<AudioClip>(AUDIO_PATH + soundId));
		}

		public void SetMuted(bool muted)
		{
			this.muted = muted;
		}
	}
}
