using UnityEngine;

namespace Game.Scripts.UI.Screens
{
	/// <summary>
	/// A screen built from its prefab by ScreenManager.AddScreen.
	/// </summary>
	public abstract class BaseScreen
	{
		protected GameObject root;
		protected Animator screenAnimator;
		private string prefabPath;

		protected BaseScreen(string prefabPath)
		{
			this.prefabPath = prefabPath;
		}

		public abstract string ScreenName { get; }

		/// <summary>
		/// The name of the layer the screen is placed under: "Game" or "Popup".
		/// </summary>
		public abstract string Layer { get; }

		public string PrefabPath
		{
			get { return prefabPath; }
		}

		public GameObject Root
		{
			get { return root; }
			internal set { root = value; }
		}

		/// <summary>
		/// Called once the prefab is in the scene.
		/// </summary>
		public virtual void OnLoaded()
		{
			screenAnimator = root.GetComponent<Animator>();
		}

		protected GameObject GetElement(string name)
		{
			return UnityUtils.FindChildByName(root, name);
		}

		public virtual void Close(object modalResult)
		{
			ScreenManager.Instance.RemoveScreen(this);
		}
	}
}
