/*
 * Button that reflects a boolean state by showing its "On" child and hiding its "Off" child, or
 * the reverse. Either child may be missing.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Game.Scripts.UI.Widgets
{
	internal class ToggleButton : GenericButton
	{
		private bool toggleStatus = true;
		protected GameObject root;
		protected Button button;
		protected GameObject on, off;

		public ToggleButton(GameObject root) : base(root)
		{
			this.root = root;
			this.on = UnityUtils.FindChildByName(root, "On");
			this.off = UnityUtils.FindChildByName(root, "Off");
		}

		public bool Toggled
		{
			get { return toggleStatus; }
			set
			{
				toggleStatus = value;
				Toggle(value);
			}
		}

		// Intialize the button prep.
		public override void Intialize(System.Action onPressed, string soundId = null)
		{
			button = root.GetComponent<Button>();
			if (button != null)
			{
				button.onClick.AddListener(() =>
				{
					// Clicks are ignored while the button is disabled. Otherwise the pressed
					// animation plays before the callback runs.
					if (!Enabled) return;
					if (animator != null)
					{
						animator.Play(pressedTransition);
					}
					if (onPressed != null)
					{
						onPressed();
					}
				});
			}
		}
		//toggle state
		public void Toggle(bool torf)
		{
			// Both children are updated, so exactly one is active whenever both exist.
			if (on != null)
				on.SetActive(torf);
			if (off != null)
				off.SetActive(!torf);
			toggleStatus = torf;
		}

	}
}
