using Game.Scripts.Audio;
using Game.Scripts.Helpers;
using Game.Scripts.Monetization;
using Game.Scripts.Poker;
using Game.Scripts.UI.Screens;
using Game.Scripts.XML;
using System;
using System.Collections;
using UnityEngine;

namespace Game.Scripts.MonoBehavior
{
	/// <summary>
	/// The start of the game: creates the managers and the localization, opens the title screen and
	/// hands each frame on to FrameUpdate.
	/// </summary>
	public class Core : MonoBehaviour
	{
		public const string LOCALIZATION_PREFAB_PATH = "Localization/LocalizationManager";

		/// <summary>
		/// Core Singleton
		/// </summary>
		public static Core Instance;

		public event Action<float> FrameUpdate;

		void Awake()
		{
			Instance = this;
			new PlayerPrefHelper();
			new PlayerData();
			new AudioManager(gameObject.AddComponent<AudioSource>());
			new XMLManager();
			new PokerGame();
			new TimedBonusManager();
			new ScreenManager();
			Instantiate(Resources.Load<GameObject>(LOCALIZATION_PREFAB_PATH));
		}

		void Start()
		{
			ScreenManager.Instance.AddScreen(new TitleScreen());
		}

		void Update()
		{
			if (FrameUpdate != null)
			{
				FrameUpdate(Time.deltaTime);
			}
		}

		public void GameStartCoroutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		/// <summary>
		/// Waits the given seconds, then runs the action.
		/// </summary>
		public IEnumerator Wait(float seconds, Action action)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}
	}
}
