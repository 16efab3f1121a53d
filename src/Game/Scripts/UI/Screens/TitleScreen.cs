/*
 * Title screen whose two buttons both lead to GameScreen: New Game stores the NewGame flag as 1
 * and Continue stores it as 0. A press starts ScreenManager's fade. Once the fade wait ends, the
 * title closes and a GameScreen is built in its place.
 */
using Game.Scripts.UI.Widgets;
using UnityEngine;

namespace Game.Scripts.UI.Screens
{
	/// <summary>
	/// The first screen: New Game starts at 100 credits, Continue with the saved credits.
	/// </summary>
	public class TitleScreen : BaseScreen
	{
		public const string PREFAB_PATH = "Data/UI/Prefabs/TitleScreen/ui_title_screen";

		private const string UI_NEW_GAME_BUTTON = "New Game";
		private const string UI_CONTINUE_BUTTON = "Continue";

		private bool transitioning = false;
		private GenericButton newGameButton;
		private GenericButton continueButton;

		public TitleScreen()
			: base(PREFAB_PATH)
		{
		}

		public override string ScreenName
		{
			get { return "TitleScreen"; }
		}

		public override string Layer
		{
			get { return "Game"; }
		}

		public override void OnLoaded()
		{
			base.OnLoaded();
			newGameButton = new GenericButton(GetElement(UI_NEW_GAME_BUTTON));
			newGameButton.Intialize(delegate { StartGame(1); }, "HOLD_BUTTON");
			continueButton = new GenericButton(GetElement(UI_CONTINUE_BUTTON));
			continueButton.Intialize(delegate { StartGame(0); }, "HOLD_BUTTON");
			// Hides any fade still showing, so the title can be seen once it is loaded.
			ScreenManager.Instance.FadeOut();
		}

		/// <summary>
		/// GameScreen.OnLoaded reads the "NewGame" flag.
		/// </summary>
		private void StartGame(int newGame)
		{
			// Only the first press counts. A second press during the fade would queue another fade
			// and a second GameScreen.
			if (transitioning)
			{
				return;
			}
			transitioning = true;
			PlayerPrefs.SetInt("NewGame", newGame);
			ScreenManager.Instance.FadeIn(delegate()
				{
					Close(null);
					ScreenManager.Instance.AddScreen(new GameScreen());
				});
		}
	}
}
