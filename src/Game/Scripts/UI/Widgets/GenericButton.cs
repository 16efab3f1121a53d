using Game.Scripts.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Scripts.UI.Widgets
{
	/// <summary>
	/// Wraps a game object's Button: a press plays the pressed animation and the sound, then calls
	/// onPressed, and does nothing while the button is disabled.
	/// </summary>
	public class GenericButton
	{
		protected GameObject buttonObject;
		protected Animator animator;
		protected string pressedTransition = "Pressed";
		private RawImage buttonImage;

		public GenericButton(GameObject buttonObject)
		{
			this.buttonObject = buttonObject;
			this.animator = buttonObject.GetComponent<Animator>();
		}

		public bool Enabled { get; set; } = true;

		// Intialize the button prep.
		public virtual void Intialize(System.Action onPressed, string soundId = null)
		{
			buttonObject.GetComponent<Button>().onClick.AddListener(() =>
			{
				if (!Enabled) return;
				if (animator != null)
				{
					animator.Play(pressedTransition);
				}
				if (soundId != null)
				{
					AudioManager.Instance.PlaySound(soundId);
				}
				if (onPressed != null)
				{
					onPressed();
				}
			});
		}

		/// <summary>
		/// The image that is dimmed while the button is disabled.
		/// </summary>
		public void SetButtonImage(RawImage image)
		{
			buttonImage = image;
		}

		public void DisableButton()
		{
			Enabled = false;
			if (buttonImage != null)
			{
				buttonImage.color = Color.gray;
			}
		}

		public void EnableButton()
		{
			Enabled = true;
			if (buttonImage != null)
			{
				buttonImage.color = Color.white;
			}
		}
	}
}
