// Stand-in for Unity's UI (UnityEngine.UI): text, images and buttons hold their values; a
// button's click is delivered by the host through onClick.Invoke.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class RawImage : Component
	{
		public Texture texture;
		public Color color = Color.white;
	}

	public class Button : Component
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private Action listeners;

			public void AddListener(Action call)
			{
				listeners += call;
			}

			public void Invoke()
			{
				if (listeners != null)
				{
					listeners();
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// There are no scenes: one scene holds every object.
	/// </summary>
	public struct Scene
	{
		public GameObject[] GetRootGameObjects()
		{
			return GameObject.roots.ToArray();
		}
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
		}

		public static Scene GetActiveScene()
		{
			return new Scene();
		}
	}
}
