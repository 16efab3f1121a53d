/*
 * Popup that shows and changes the saved sound preference. OnLoaded finds both buttons in the
 * built prefab and sets the toggle from PlayerPrefHelper. A toggle press saves the new value and
 * mutes or unmutes AudioManager at once, and Close removes the popup through ScreenManager.
 */
using Game.Scripts.Audio;
using Game.Scripts.Helpers;
using Game.Scripts.UI.Widgets;

namespace Game.Scripts.UI.Screens
{
	/// <summary>
	/// Popup with the sound preference.
	/// </summary>
	public class OptionsScreen : BaseScreen
	{
		public const string PREFAB_PATH = "Data/UI/Prefabs/OptionsScreen/ui_options_screen";

		private const string UI_CLOSE_BUTTON = "Close Button";
		private const string UI_SOUND_FX_BUTTON = "Sound FX";

		private ToggleButton soundFxButton;
		private GenericButton closeButton;

		public OptionsScreen()
			: base(PREFAB_PATH)
		{
		}

		public override string ScreenName
		{
			get { return "OptionsScreen"; }
		}

		public override string Layer
		{
			get { return "Popup"; }
		}

		public override void OnLoaded()
		{
			base.OnLoaded();
			soundFxButton = new ToggleButton(GetElement(UI_SOUND_FX_BUTTON));
			soundFxButton.Toggle(PlayerPrefHelper.Instance.GetSoundFXPreference());
			soundFxButton.Intialize(OnSoundFxPressed, "HOLD_BUTTON");
			closeButton = new GenericButton(GetElement(UI_CLOSE_BUTTON));
			closeButton.Intialize(delegate { Close(null); }, "POKER_CHIP_1");
		}

		private void OnSoundFxPressed()
		{
			soundFxButton.Toggled = !soundFxButton.Toggled;
			PlayerPrefHelper.Instance.SetSoundFXPreference(soundFxButton.Toggled ? 1 : 0);
			// AudioManager reads the preference only when it is built, so the running game needs
			// this call too.
			AudioManager.Instance.SetMuted(!soundFxButton.Toggled);
			// This plays only when sound was just turned on, because the mute is already set.
			AudioManager.Instance.PlaySound("HOLD_BUTTON");
		}
	}
}
