using Game.Scripts.MonoBehavior;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Scripts.UI.Screens
{
	/// <summary>
	/// Opens and closes the screens under the "Game" and "Popup" layers, and fades between them.
	/// </summary>
	public class ScreenManager
	{
		private const float FADE_TIME = 0.5f;

		/// <summary>
		/// ScreenManager Singleton
		/// </summary>
		public static ScreenManager Instance;

		private Dictionary<string, BaseScreen> screens = new Dictionary<string, BaseScreen>();
		private GameObject canvas;
		private GameObject fade;

		public ScreenManager()
		{
			Instance = this;
			canvas = new GameObject("Canvas");
			new GameObject("Game").transform.SetParent(canvas.transform);
			new GameObject("Popup").transform.SetParent(canvas.transform);
			fade = new GameObject("Fade");
			fade.transform.SetParent(canvas.transform);
			fade.SetActive(false);
		}

		public void AddScreen(BaseScreen screen)
		{
			GameObject prefab = Resources.Load<GameObject>(screen.PrefabPath);
			screen.Root = GameObject.Instantiate(prefab, UnityUtils.FindChildByName(canvas, screen.Layer).transform);
			screens[screen.ScreenName] = screen;
			screen.OnLoaded();
		}

		/// <summary>
		/// The open screen of that name, or null.
		/// </summary>
		public BaseScreen GetScreen(string screenName)
		{
			BaseScreen screen;
			screens.TryGetValue(screenName, out screen);
			return screen;
		}

		public void RemoveScreen(BaseScreen screen)
		{
			screens.Remove(screen.ScreenName);
			GameObject.Destroy(screen.Root);
		}

		/// <summary>
		/// Shows the fade, then runs the action once it has covered the screen.
		/// </summary>
		public void FadeIn(Action action)
		{
			fade.SetActive(true);
			Core core = Core.Instance;
			core.GameStartCoroutine(core.Wait(FADE_TIME, action));
		}

		public void FadeOut()
		{
			fade.SetActive(false);
		}
	}
}
