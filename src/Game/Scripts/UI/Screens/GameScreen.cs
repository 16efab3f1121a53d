/*
 * Drives one round of five-card draw poker on screen and keeps the player's credit count. OnLoaded
 * restores credits from PlayerPrefs or PlayerData, wires the buttons and the five card views, and
 * enters WAIT_FOR_BET; from then on button handlers move the round through DoUpdate, from BETTING
 * to DEAL, CALCULATE_INITIAL_HAND, DRAW and RESULTS. Dealing, flipping and counting up winnings
 * run as delayed callbacks started through Core, so the flags cardsInPlay, isDealingCards,
 * cardInteractionEnabled and collectingBonus decide which input is accepted while those callbacks
 * are pending. Credits are written through PlayerPrefHelper, and when Steam is initialized the
 * screen sets achievements and moves a leaderboard score by the net result of several hands.
 */
using Game.Scripts;
using Game.Scripts.Audio;
using Game.Scripts.Helpers;
using Game.Scripts.MonoBehavior;
using Game.Scripts.Monetization;
using Game.Scripts.Poker;
using Game.Scripts.UI.Widgets;
using Game.Scripts.XML;
using LapinerTools.Steam.Data;
using System;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement; // needed for SceneManager
using UnityEngine.UI;

namespace Game.Scripts.UI.Screens
{
	public class GameScreen : BaseScreen
	{
		/// <summary>
		/// One Deal button serves both steps of a hand; this state decides whether a press deals a
		/// new hand or draws replacements, and SwitchDealButtonText flips it after every round of
		/// card flips.
		/// </summary>
		private enum DealButtonState
		{
			DEAL,
			DRAW
		}

		/// <summary>
		/// Stages handled by DoUpdate. WAIT_FOR_HOLDS and CALCULATE_HAND do nothing there, and no
		/// code in this class enters them.
		/// </summary>
		public enum ScreenState
		{
			WAIT_FOR_BET,
			BETTING,
			DEAL,
			CALCULATE_INITIAL_HAND,
			WAIT_FOR_HOLDS,
			DRAW,
			CALCULATE_HAND,
			RESULTS
		}

		public static GameScreen ii;

		public const string PREFAB_PATH = "Data/UI/Prefabs/GameScreen/ui_game_screen";

		private static Action<LeaderboardsUploadedScoreEventArgs> ar;

		/// <summary>
		/// Names of child objects looked up in the loaded prefab; renaming an object in the prefab
		/// without changing its constant here makes the lookup return null.
		/// </summary>
		public const string PLAYER_CARD_CONTAINER = "Player Cards";
		public const string TOP_WINDOW = "TopWindow";
		public const string COLUMN_HIGHLIGHTS_CONTAINER = "Column Highlights";
		public const string UI_ROW_HIGHLIGHT = "RowHighlight";
		public const string UI_WIN_TABLE = "Win Table";
		public const string UI_HANDS_CONTAINER = "Hands";
		private const string UI_COLUMN_HIGHLIGHT_1 = "Column Highlight - 1";
		private const string UI_COLUMN_HIGHLIGHT_2 = "Column Highlight - 2";
		private const string UI_COLUMN_HIGHLIGHT_3 = "Column Highlight - 3";
		private const string UI_COLUMN_HIGHLIGHT_4 = "Column Highlight - 4";
		private const string UI_COLUMN_HIGHLIGHT_5 = "Column Highlight - 5";
		private const string UI_BUTTONS = "UI Buttons";
		private const string UI_MENU_BUTTON = "Menu";
		private const string UI_YELLOW_BUTTON = "Yellow Button";
		private const string UI_CARD_1 = "Card 1";
		private const string UI_CARD_2 = "Card 2";
		private const string UI_CARD_3 = "Card 3";
		private const string UI_CARD_4 = "Card 4";
		private const string UI_CARD_5 = "Card 5";
		private const string UI_DEAL_BUTTON = "Deal";
		private const string UI_OPTIONS_BUTTON = "Options";
		private const string UI_BET_ONE_BUTTON = "Bet 1";
		private const string UI_BET_MAX_BUTTON = "Bet Max";
		private const string UI_BONUS_BUTTON = "Bonus";
		private const string UI_ADD_BUTTON = "Add";
		private const string UI_HAND_TEXT = "Hand Text";
		private const string UI_PLAYER_BET_TEXT = "Player Bet";
		private const string UI_PLAYER_CREDITS_TEXT = "Player Credits";
		private const string UI_WIN_TEXT = "Win Text";
		private const string UI_BONUS_TEXT = "Bonus Button Text";
		private const string UI_SOUND_BUTTON = "Sound Icon";

		/// <summary>
		/// Set once the menu has been pressed, so further menu presses are ignored while the fade
		/// and close run.
		/// </summary>
		private bool transitioning = false;
		/// <summary>
		/// False until the dealt cards have been scheduled to flip and again from DrawNewCards on;
		/// while false, card clicks (holds) are ignored.
		/// </summary>
		private bool cardInteractionEnabled = false;
		/// <summary>
		/// True from DealCards until EndHand at the end of DetermineWinnings; blocks bet changes,
		/// menu, bonus and a second deal.
		/// </summary>
		private bool cardsInPlay = false;
		/// <summary>
		/// True while cards are being dealt or drawn; DRAW presses are ignored while it is set.
		/// Cleared after the initial hand is evaluated and again by EndHand.
		/// </summary>
		private bool isDealingCards = false;
		/// <summary>
		/// Set by OnBonusPressed and cleared by the action passed to UpdatePlayerCredits; blocks
		/// deal, bet and menu input.
		/// </summary>
		private bool collectingBonus = false;

		/// <summary>
		/// Indexed 0 to 4, matching the indices of PokerGame.PlayerHand, so card view i always
		/// shows PlayerHand[i].
		/// </summary>
		private CardGameObject[] cardGameObjects;
		private GameObject[] cardsObjects;
		private GameObject playerCardContainer;
		private GenericButton menuButton;
		private GenericButton optionsButton;
		private GenericButton bet1Button;
		private GenericButton betMaxButton;
		private GenericButton dealButton;
		private GenericButton addCreditsButton;
		private GenericButton bonusButton;
		private GameObject columnHighlight1;
		private GameObject columnHighlight2;
		private GameObject columnHighlight3;
		private GameObject columnHighlight4;
		private GameObject columnHighlight5;
		private GameObject rowHighlight;
		private GameObject betMaxText;

		private Text dealButtonText;
		private Text handText;
		private Text playerBetText;
		private Text playerCreditsText;
		private Text winText;
		private Text bonusText;
		private ToggleButton soundIcon;

		/// <summary>
		/// Gap between successive card flips. With no holds the five cards flip at 0.2, 0.4, 0.6,
		/// 0.8 and 1.0 seconds.
		/// </summary>
		private float CARD_FLIP_DELAY_TIME = 0.2f;
		/// <summary>
		/// Gap between single-credit increments when winnings count up; a 25-credit win finishes
		/// counting after 25 × 0.075 = 1.875 seconds.
		/// </summary>
		private float WINNINGS_ADD_CREDIT_DELAY_TIME = 0.075f;
		/// <summary>
		/// Kept between 1 and MAX_BET by the bet handlers; selects both the highlighted column and
		/// the payout column in DetermineWinnings.
		/// </summary>
		private int playerBet = 1;
		private DealButtonState dealButtonState = DealButtonState.DEAL;
		/// <summary>
		/// Matches the five column highlights and the bet1 to bet5 payout fields.
		/// </summary>
		private const int MAX_BET = 5;


		/// <summary>
		/// PLAYER CREDITS VARIABLE
		/// </summary>
		public int playerCredits = 0;

		// credits scheduled by UpdatePlayerCredits that have not been counted up yet
		private int creditsToCount = 0;

		//int for Steamworks score
		private int scoreDiff = 0;
		// true while a score download is on its way, so that no second one is started
		private bool downloadingScores = false;
	

		/// <summary>
		/// The prefab path is handed to BaseScreen, which builds the screen from it.
		/// </summary>
		public GameScreen() : base(PREFAB_PATH)
		{
	
		}
			
		public override string ScreenName
		{
			get
			{
				return "GameScreen";
			}
		}

		public override string Layer {
			get
			{
				return "Game";
			}
		}

		/// <summary>
		/// Credits come from one of three sources: a new game starts at 100; otherwise a saved
		/// "balance" of 0 or more is taken once; otherwise PlayerData.Instance.Credits is used. The
		/// init calls that follow depend on each other's order.
		/// </summary>
		public override void OnLoaded()
		{
			base.OnLoaded();
			// For a new game the leaderboard entry is force-updated to 100 so it starts from the
			// same value as the credits; the upload callback does nothing.
			if (PlayerPrefs.GetInt("NewGame") == 1)
			{
				if (SteamManager.Initialized)
				{
					SteamLeaderboardsMain.Instance.ScoreUploadMethod = ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate;
					SteamLeaderboardsMain.Instance.UploadScore("Leaders", 100, (LeaderboardsUploadedScoreEventArgs p_onUploadedScore) =>
					{

					});
				}
				playerCredits = 100;
				PlayerData.Instance.Credits = 100;
				// -1 marks that no balance is waiting to be taken over on the next load.
				PlayerPrefs.SetInt("balance", -1);
			}
			else
            {
				// A stored balance is used once: it is read into both PlayerData and playerCredits
				// and then reset to -1, so the next load falls back to PlayerData.Credits.
				if (PlayerPrefs.GetInt("balance") >= 0)
				{
					PlayerData.Instance.Credits = PlayerPrefs.GetInt("balance");
					playerCredits = PlayerPrefs.GetInt("balance");
					PlayerPrefs.SetInt("balance", -1);
				}
				else
				{
					playerCredits = PlayerData.Instance.Credits;
				}
			}
			// The chosen credit count is written to the "playerCredits" preference straight away.
			SavePlayerCredits();
			InitializeButtons();
			// InitializeButtons must run before ResetCards because ResetCards writes to handText,
			// and InitializePlayerCards must run before it to fill cardGameObjects.
			InitializePlayerCards();
			ResetCards();
			ResetDealButton();
			betMaxText = UnityUtils.FindChildByName(root, "BetMaxText");
			if (betMaxText != null)
			{
				ShowBetMaxText(true);
			}
			// Removes the screen fade so the loaded screen becomes visible.
			ScreenManager.Instance.FadeOut();
			// Hooks the per-frame bonus timer text; Close removes the same handler.
			InitializeTimedBonus();
			GameObject soundIconGO = UnityUtils.FindChildByName(root, UI_SOUND_BUTTON);
			if (soundIconGO != null)
			{
				PlayerPrefHelper prefHelper = PlayerPrefHelper.Instance;
				// The sound icon starts in the saved sound preference and toggles it when pressed.
				soundIcon = new ToggleButton(soundIconGO);
				soundIcon.Toggle(prefHelper.GetSoundFXPreference());
				soundIcon.Intialize(OnSoundIconPressed, "HOLD_BUTTON");
			}
		}

		/// <summary>
		/// Credits are saved before the screen closes, the winnings still counting up included. The
		/// frame-update handler is removed so UpdateTimedBonusText no longer writes to this screen's text.
		/// </summary>
		public override void Close (object modalResult)
		{
			SavePlayerCredits(creditsToCount);
			base.Close(modalResult);
			Core.Instance.FrameUpdate -= UpdateTimedBonusText;
			// Closing this screen always queues a new TitleScreen.
			TitleScreen l_newScreen = new TitleScreen();
			ScreenManager.Instance.AddScreen(l_newScreen);
		}

		private void UpdateTimedBonusText(float dt)
		{
			// Runs every frame while the handler is registered, showing the time text from
			// TimedBonusManager.
			bonusText.text = TimedBonusManager.Instance.GetFormattedTime();
		}

		private void InitializeTimedBonus()
		{
			Core.Instance.FrameUpdate += UpdateTimedBonusText;
		}

		/// <summary>
		/// Builds every GenericButton that exists in the prefab, giving each its handler and sound
		/// name and, when present, its "Yellow Button" image; then caches the text fields and
		/// highlights and ends by entering WAIT_FOR_BET so the column for the starting bet is lit.
		/// </summary>
		private void InitializeButtons()
		{
			GameObject uiButtons = UnityUtils.FindChildByName(root, UI_BUTTONS);
			if (uiButtons != null)
			{
				RawImage buttonImage;
				GameObject yellowButton;

				// Menu, Add and Bonus are looked up with GetElement on the whole screen, while Bet
				// 1, Bet Max, Deal and Options are searched only under the "UI Buttons" container.
				GameObject menuButtonGO = GetElement(UI_MENU_BUTTON);
				if (menuButtonGO != null)
				{
					menuButton = new GenericButton(menuButtonGO);
					menuButton.Intialize(OnMenuPressed, "HOLD_BUTTON");
					yellowButton = UnityUtils.FindChildByName(menuButtonGO, UI_YELLOW_BUTTON);
					if (yellowButton != null)
					{
						buttonImage = yellowButton.GetComponent<RawImage>();
						if (buttonImage != null)
						{
							menuButton.SetButtonImage(buttonImage);
						}
					}
				}

				GameObject bet1ButtonGO = UnityUtils.FindChildByName(uiButtons, UI_BET_ONE_BUTTON);
				if (bet1ButtonGO != null)
				{
					bet1Button = new GenericButton(bet1ButtonGO);
					bet1Button.Intialize(OnBet1Pressed, "POKER_CHIP_1");
					yellowButton = UnityUtils.FindChildByName(bet1ButtonGO, UI_YELLOW_BUTTON);
					if (yellowButton != null)
					{
						buttonImage = yellowButton.GetComponent<RawImage>();
						if (buttonImage != null)
						{
							bet1Button.SetButtonImage(buttonImage);
						}
					}
				}

				GameObject betMaxButtonGO = UnityUtils.FindChildByName(uiButtons, UI_BET_MAX_BUTTON);
				if (betMaxButtonGO != null)
				{
					betMaxButton = new GenericButton(betMaxButtonGO);
					betMaxButton.Intialize(OnBetMaxPressed, "POKER_CHIP_9");
					yellowButton = UnityUtils.FindChildByName(betMaxButtonGO, UI_YELLOW_BUTTON);
					if (yellowButton != null)
					{
						buttonImage = yellowButton.GetComponent<RawImage>();
						if (buttonImage != null)
						{
							betMaxButton.SetButtonImage(buttonImage);
						}
					}
				}

				GameObject dealButtonGO = UnityUtils.FindChildByName(uiButtons, UI_DEAL_BUTTON);
				if (dealButtonGO != null)
				{
					dealButton = new GenericButton(dealButtonGO);
					dealButton.Intialize(OnDealPressed, "HOLD_BUTTON");
				}

				// The Deal button's label is its child named "Text"; it starts as "DEAL" to match
				// dealButtonState.
				GameObject dealButtonTextGO = UnityUtils.FindChildByName(dealButtonGO, "Text");
				dealButtonText = dealButtonTextGO.GetComponent<Text>();
				dealButtonText.text = "DEAL";

				GameObject optionsButtonGO = UnityUtils.FindChildByName(uiButtons, UI_OPTIONS_BUTTON);
				if (optionsButtonGO != null)
				{
					optionsButton = new GenericButton(optionsButtonGO);
					optionsButton.Intialize(OnOptionsPressed, "HOLD_BUTTON");
					yellowButton = UnityUtils.FindChildByName(optionsButtonGO, UI_YELLOW_BUTTON);
					if (yellowButton != null)
					{
						buttonImage = yellowButton.GetComponent<RawImage>();
						if (buttonImage != null)
						{
							optionsButton.SetButtonImage(buttonImage);
						}
					}
				}

				GameObject addCreditsButtonGO = GetElement(UI_ADD_BUTTON);
				if (addCreditsButtonGO != null)
				{
					addCreditsButton = new GenericButton(addCreditsButtonGO);
					addCreditsButton.Intialize(OnAddPressed, "HOLD_BUTTON");
					yellowButton = UnityUtils.FindChildByName(addCreditsButtonGO, UI_YELLOW_BUTTON);
					if (yellowButton != null)
					{
						buttonImage = yellowButton.GetComponent<RawImage>();
						if (buttonImage != null)
						{
							addCreditsButton.SetButtonImage(buttonImage);
						}
					}
				}

				GameObject bonusButtonGO = GetElement(UI_BONUS_BUTTON);
				if (bonusButtonGO != null)
				{
					bonusButton = new GenericButton(bonusButtonGO);
					bonusButton.Intialize(OnBonusPressed, "HOLD_BUTTON");
				}
			}

			GameObject handTextGO = UnityUtils.FindChildByName(root, UI_HAND_TEXT);
			handText = handTextGO.GetComponent<Text>();
			handText.text = String.Empty;

			GameObject playerBetTextGO = UnityUtils.FindChildByName(root, UI_PLAYER_BET_TEXT);
			playerBetText = playerBetTextGO.GetComponent<Text>();
			// Shows the starting bet of 1.
			UpdatePlayerBet();

			GameObject playerCreditsTextGO = UnityUtils.FindChildByName(root, UI_PLAYER_CREDITS_TEXT);
			playerCreditsText = playerCreditsTextGO.GetComponent<Text>();
			UpdatePlayerCreditsText();

			GameObject winTextGO = UnityUtils.FindChildByName(root, UI_WIN_TEXT);
			// The Win Text sprite is cleared and the win panel closed so no earlier win shows on a
			// fresh screen.
			for (int i = 0; i < GameObject.Find("WinTextBg").GetComponent<WinPCtrl>().WinNumSpr.Length; i++)
			{
				winTextGO.GetComponent<Image>().sprite = null;
			}
			GameObject.Find("WinTextBg").GetComponent<WinPCtrl>().AnimClose();
			// bonusText must be set here because UpdateTimedBonusText writes to it every frame
			// once OnLoaded hooks it.
			bonusText = GetElement(UI_BONUS_TEXT).GetComponent<Text>();

			GameObject topWindowGO = UnityUtils.FindChildByName(root, TOP_WINDOW);
			GameObject columnHighlightGO = UnityUtils.FindChildByName(topWindowGO, COLUMN_HIGHLIGHTS_CONTAINER);
			if (columnHighlightGO != null)
			{
				columnHighlight1 = UnityUtils.FindChildByName(columnHighlightGO, UI_COLUMN_HIGHLIGHT_1);
				columnHighlight2 = UnityUtils.FindChildByName(columnHighlightGO, UI_COLUMN_HIGHLIGHT_2);
				columnHighlight3 = UnityUtils.FindChildByName(columnHighlightGO, UI_COLUMN_HIGHLIGHT_3);
				columnHighlight4 = UnityUtils.FindChildByName(columnHighlightGO, UI_COLUMN_HIGHLIGHT_4);
				columnHighlight5 = UnityUtils.FindChildByName(columnHighlightGO, UI_COLUMN_HIGHLIGHT_5);
			}

			GameObject winTableGO = UnityUtils.FindChildByName(topWindowGO, UI_WIN_TABLE);
			GameObject handsGO = UnityUtils.FindChildByName(winTableGO, UI_HANDS_CONTAINER);
			rowHighlight = UnityUtils.FindChildByName(handsGO, UI_ROW_HIGHLIGHT);
			// The row highlight stays hidden until a hand is evaluated.
			rowHighlight.SetActive(false);

			DoUpdate(ScreenState.WAIT_FOR_BET);
		}

		/// <summary>
		/// Counts winnings up one credit at a time: each credit gets its own delayed callback, each
		/// one step later than the last. With 10 credits and a win of 3, callbacks at 0.075, 0.15
		/// and 0.225 seconds raise the count to 11, 12 and 13. action is invoked at once, before
		/// any of those callbacks has run.
		/// </summary>
		private void UpdatePlayerCredits(int winAmount, Action action = null)
		{
			// A win of zero or less schedules nothing, but action still runs.
			if (winAmount > 0)
			{
				Core core = Core.Instance;
				if (core != null)
				{
					float delayTime = WINNINGS_ADD_CREDIT_DELAY_TIME;
					int currentCredits = playerCredits;
					// creditsToCount holds credits scheduled but not yet added, so Close can save
					// them; each callback moves one credit from it into playerCredits.
					creditsToCount += winAmount;
					// i only counts iterations; it is not used inside the callback.
					for (int i = currentCredits; i < currentCredits + winAmount; i++)
					{
						core.GameStartCoroutine(core.Wait(delayTime, delegate()
						{
							playerCredits++;
							creditsToCount--;
							playerCreditsText.text = playerCredits.ToString();
							UpdatePlayerCreditsText();
							AudioManager.Instance.PlaySound("WINNINGS_COUNT");
						}));
						delayTime += WINNINGS_ADD_CREDIT_DELAY_TIME;
					}
				}
			}

			if (action != null)
			{
				action();
			}
		}
			
		/// <summary>
		/// Hides all five bet columns; used when playerBet is outside 1 to 5.
		/// </summary>
		private void ResetColumnHighlights()
		{
			columnHighlight1.SetActive(false);
			columnHighlight2.SetActive(false);
			columnHighlight3.SetActive(false);
			columnHighlight4.SetActive(false);
			columnHighlight5.SetActive(false);
		}

		/// <summary>
		/// Lights exactly the column whose number equals playerBet and hides the other four.
		/// </summary>
		private void UpdateBetColumnHighlight()
		{
			switch (playerBet)
			{
			case 1:
				columnHighlight1.SetActive(true);
				columnHighlight2.SetActive(false);
				columnHighlight3.SetActive(false);
				columnHighlight4.SetActive(false);
				columnHighlight5.SetActive(false);
				break;
			case 2:
				columnHighlight1.SetActive(false);
				columnHighlight2.SetActive(true);
				columnHighlight3.SetActive(false);
				columnHighlight4.SetActive(false);
				columnHighlight5.SetActive(false);
				break;
			case 3:
				columnHighlight1.SetActive(false);
				columnHighlight2.SetActive(false);
				columnHighlight3.SetActive(true);
				columnHighlight4.SetActive(false);
				columnHighlight5.SetActive(false);
				break;
			case 4:
				columnHighlight1.SetActive(false);
				columnHighlight2.SetActive(false);
				columnHighlight3.SetActive(false);
				columnHighlight4.SetActive(true);
				columnHighlight5.SetActive(false);
				break;
			case 5:
				columnHighlight1.SetActive(false);
				columnHighlight2.SetActive(false);
				columnHighlight3.SetActive(false);
				columnHighlight4.SetActive(false);
				columnHighlight5.SetActive(true);
				break;
			default:
				ResetColumnHighlights();
				break;
			}
		}

		/// <summary>
		/// Moves the single row highlight to the local y value listed for the hand's row in the win
		/// table, and with Steam running sets that hand's achievement. NONE hides the highlight.
		/// Both the dealt hand and the final hand pass through here.
		/// </summary>
		private void UpdateTableRowHighlight(HandEvaluator.CardCombinations hand)
		{
			// A combination not listed in the switch keeps this starting value and is still
			// highlighted.
			int position = 98;
			bool doHighlight = true;
			switch (hand)
			{
			case HandEvaluator.CardCombinations.ROYAL_FLUSH:
				position = 98;
				if (SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_ROYAL_FLUSH");
					SteamUserStats.StoreStats();
				}
					
				break;
			case HandEvaluator.CardCombinations.STRAIGHT_FLUSH:
				position = 68;
				if (SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_STRAIGHT_FLUSH");
					SteamUserStats.StoreStats();
				}
				break;
			case HandEvaluator.CardCombinations.FOUR_OF_A_KIND:
				position = 33;
				if (SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_FOUR_OF_KIND");
					SteamUserStats.StoreStats();
				}
				break;
			case HandEvaluator.CardCombinations.FULL_HOUSE:
				position = 1;
				if (SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_FULL_HOUSE");
					SteamUserStats.StoreStats();
				}
				break;
			case HandEvaluator.CardCombinations.FLUSH:
				position = -32;
				if (SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_FLUSH");
					SteamUserStats.StoreStats();
				}
				break;
			case HandEvaluator.CardCombinations.STRAIGHT:
				position = -64;
				if (SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_STRAIGHT");
					SteamUserStats.StoreStats();
				}
				break;
			case HandEvaluator.CardCombinations.THREE_OF_A_KIND:
				position = -97;
				if (SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_THREE_OF_KIND");
					SteamUserStats.StoreStats();
				}
				break;
			case HandEvaluator.CardCombinations.TWO_PAIR:
				position = -129;
				if (SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_TWO_PAIRS");
					SteamUserStats.StoreStats();
				}
				break;
			case HandEvaluator.CardCombinations.JACKS_OR_BETTER:
				position = -163;
				if (SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_JACKS_OR_BETTER");
					SteamUserStats.StoreStats();
				}
				break;
			case HandEvaluator.CardCombinations.NONE:
				rowHighlight.SetActive(false);
				doHighlight = false;
				break;
			}

			if (doHighlight)
			{
				rowHighlight.SetActive(true);
				// Only the y coordinate changes; x and z keep their prefab values.
				rowHighlight.transform.localPosition = new Vector3(rowHighlight.transform.localPosition.x, position, rowHighlight.transform.localPosition.z);
			}
		}

		private void UpdatePlayerBet()
		{
			playerBetText.text = playerBet.ToString();
		}
			
		/// <summary>
		/// Toggles label, button texture and dealButtonState together; FlipPlayerCards calls it at
		/// the end of every round of flips, so after the deal the button reads DRAW and after the
		/// draw it reads DEAL. Without the label object nothing changes, including the state.
		/// </summary>
		private void SwitchDealButtonText()
		{
			if (dealButtonText == null)
			{
				return;
			}
			switch (dealButtonState)
			{
			case DealButtonState.DEAL:
				dealButtonText.text = "DRAW";
				// The texture for the button face is copied from the sibling "BtnDraw" image under
				// the Deal object.
				GameObject.Find("Deal/Yellow Button").GetComponent<RawImage>().texture= GameObject.Find("Deal/BtnDraw").GetComponent<RawImage>().texture;
				dealButtonState = DealButtonState.DRAW;
				break;
			case DealButtonState.DRAW:
				dealButtonText.text = "DEAL";
				GameObject.Find("Deal/Yellow Button").GetComponent<RawImage>().texture = GameObject.Find("Deal/BtnDeal").GetComponent<RawImage>().texture;
				dealButtonState = DealButtonState.DEAL;
				break;
			}
		}

		/// <summary>
		/// Puts the button back to DEAL with its matching texture regardless of its current state.
		/// </summary>
		private void ResetDealButton()
		{
			if (dealButtonText == null)
			{
				return;
			}
			dealButtonText.text = "DEAL";
			GameObject.Find("Deal/Yellow Button").GetComponent<RawImage>().texture = GameObject.Find("Deal/BtnDeal").GetComponent<RawImage>().texture;
			dealButtonState = DealButtonState.DEAL;
		}

		/// <summary>
		/// Wraps the five "Card" children in CardGameObject views and routes a click on card i to
		/// CardClicked(i); each delegate passes its own fixed index.
		/// </summary>
		private void InitializePlayerCards()
		{
			cardGameObjects = new CardGameObject[5];
			playerCardContainer = UnityUtils.FindChildByName(Root, PLAYER_CARD_CONTAINER);
			if (playerCardContainer != null)
			{
				cardsObjects = new GameObject[5];
				cardsObjects[0] = UnityUtils.FindChildByName(playerCardContainer, UI_CARD_1);
				cardsObjects[1] = UnityUtils.FindChildByName(playerCardContainer, UI_CARD_2);
				cardsObjects[2] = UnityUtils.FindChildByName(playerCardContainer, UI_CARD_3);
				cardsObjects[3] = UnityUtils.FindChildByName(playerCardContainer, UI_CARD_4);
				cardsObjects[4] = UnityUtils.FindChildByName(playerCardContainer, UI_CARD_5);

				cardGameObjects[0] = new CardGameObject(cardsObjects[0]);
				cardGameObjects[0].InitializeCardClickAction(delegate() {
					CardClicked(0);
				});
				cardGameObjects[1] = new CardGameObject(cardsObjects[1]);
				cardGameObjects[1].InitializeCardClickAction(delegate() {
					CardClicked(1);
				});
				cardGameObjects[2] = new CardGameObject(cardsObjects[2]);
				cardGameObjects[2].InitializeCardClickAction(delegate() {
					CardClicked(2);
				});
				cardGameObjects[3] = new CardGameObject(cardsObjects[3]);
				cardGameObjects[3].InitializeCardClickAction(delegate() {
					CardClicked(3);
				});
				cardGameObjects[4] = new CardGameObject(cardsObjects[4]);
				cardGameObjects[4].InitializeCardClickAction(delegate() {
					CardClicked(4);
				});
			}
		}

		/// <summary>
		/// Clears the hand description, closes the win panel and resets all five card views before
		/// a new deal.
		/// </summary>
		private void ResetCards()
		{
			handText.text = String.Empty;
			GameObject.Find("WinTextBg").GetComponent<WinPCtrl>().AnimClose();
			cardGameObjects[0].Reset();
			cardGameObjects[1].Reset();
			cardGameObjects[2].Reset();
			cardGameObjects[3].Reset();
			cardGameObjects[4].Reset();
		}

		/// <summary>
		/// The flags are set and side buttons disabled before the deal is scheduled, so no bet,
		/// menu or bonus input gets in while the cards arrive; the buttons stay disabled until
		/// RESULTS.
		/// </summary>
		private void DealCards()
		{
			ResetCards();
			DisableUIButtons();
			cardsInPlay = true;
			isDealingCards = true;
			Core core = Core.Instance;
			if (core != null)
			{
				//Deal the player's hand.
				core.GameStartCoroutine(core.Wait(0f, ShowPlayerCards));

			}
		}

		/// <summary>
		/// PokerGame.Deal fills PlayerHand, each card view is given its value, and 0.25 seconds
		/// later holding is enabled and the cards flip; once the last flip and the label switch
		/// have run, the initial hand is evaluated.
		/// </summary>
		private void ShowPlayerCards()
		{
			PokerGame pokerGame = PokerGame.Instance;
			if (pokerGame != null)
			{
				pokerGame.Deal();

				cardGameObjects[0].ShowCardValue(pokerGame.PlayerHand[0]);
				cardGameObjects[1].ShowCardValue(pokerGame.PlayerHand[1]);
				cardGameObjects[2].ShowCardValue(pokerGame.PlayerHand[2]);
				cardGameObjects[3].ShowCardValue(pokerGame.PlayerHand[3]);
				cardGameObjects[4].ShowCardValue(pokerGame.PlayerHand[4]);

				Core core = Core.Instance;
				core.GameStartCoroutine(core.Wait(0.25f, delegate() {
					cardInteractionEnabled = true;

					FlipPlayerCards(delegate(){
						DoUpdate(ScreenState.CALCULATE_INITIAL_HAND);
					});
				}));
			}
		}



		/// <summary>
		/// Clicks are forwarded to that card's own click handling only while cardInteractionEnabled
		/// is true.
		/// </summary>
		private void CardClicked(int cardIndex)
		{
			if (!cardInteractionEnabled)
			{
				return;
			}
			cardGameObjects[cardIndex].CardClicked();
		}


		/// <summary>
		/// Pays 15 credits when no hand is active, no bonus is being paid and the timed bonus is
		/// ready. Because UpdatePlayerCredits runs the action at once, collectingBonus is cleared
		/// and the next bonus time set right after the increments are scheduled.
		/// </summary>
		private void OnBonusPressed()
		{
			if (isDealingCards || cardsInPlay || collectingBonus)
			{
				Debug.Log("OnBonusPressed - Cannot collect while hands is in play.");
				return;
			}

			if (!TimedBonusManager.Instance.ReadyToCollect)
			{
				Debug.Log("OnBonusPressed - Bonus not ready to collect.");
				return;
			}

			collectingBonus = true;
			UpdatePlayerCredits(15, delegate()
				{
					collectingBonus = false;
					TimedBonusManager.Instance.SetNextTimeBonus();
				});
			AudioManager.Instance.PlaySound("POKER_CHIP_1");
		}

		/// <summary>
		/// Fades in and closes the screen in the fade callback; LoadScene(0) is requested
		/// immediately after starting the fade, without waiting for that callback.
		/// </summary>
		private void OnMenuPressed()
		{
			if (transitioning || cardsInPlay || collectingBonus)
			{
				return;
			}
			transitioning = true;
			ScreenManager.Instance.FadeIn(delegate()
				{
					Close(null);
				});
			AudioManager.Instance.PlaySound("POKER_CHIP_1");
			SceneManager.LoadScene(0);
		}

		/// <summary>
		/// On DEAL a press is accepted only if credits cover the bet and no hand is in play; for
		/// example 3 credits with a bet of 5 does nothing. The bet is taken and saved before
		/// dealing. On DRAW a press is ignored while cards are still being dealt. Rejected presses
		/// return before the sound plays.
		/// </summary>
		private void OnDealPressed()
		{
			if (collectingBonus)
			{
				return;
			}

			switch (dealButtonState)
			{
			case DealButtonState.DEAL:
				if (playerCredits < playerBet)
				{
					//Not ENOUGH CREDITS TO DEAL. DOES NOTHING;
					return;
				}
				if (cardsInPlay)
				{
					//HANKS CARD ARE IN PLAY. DOES NOTHING;
					return;
				}
				playerCredits -= playerBet;
				SavePlayerCredits();
				UpdatePlayerCreditsText();
				DoUpdate(ScreenState.DEAL);
				break;
			case DealButtonState.DRAW:
				if (isDealingCards)
				{
					//HANKS CARD ARE IN PLAY. DOES NOTHING;
					return;
				}
				DoUpdate(ScreenState.DRAW);
				break;
			}
			AudioManager.Instance.PlaySound("POKER_CHIP_1");
		}

		/// <summary>
		/// Flips the icon, saves the new state as 1 or 0 and mutes audio when the icon is off.
		/// </summary>
		private void OnSoundIconPressed()
		{
			soundIcon.Toggled = !soundIcon.Toggled;
			PlayerPrefHelper prefHelper = PlayerPrefHelper.Instance;
			if (prefHelper != null)
			{
				prefHelper.SetSoundFXPreference(soundIcon.Toggled? 1 : 0);
			}
			AudioManager audioManager = AudioManager.Instance;
			if (audioManager != null)
			{
				audioManager.SetMuted(!soundIcon.Toggled);
			}
			AudioManager.Instance.PlaySound("HOLD_BUTTON");
		}

		/// <summary>
		/// addValue is added only to the stored value, not to playerCredits, so credits whose
		/// count-up is still pending are saved as already won; a value of zero or less saves
		/// playerCredits unchanged.
		/// </summary>
		public void SavePlayerCredits(int addValue = 0)
		{
			PlayerPrefHelper prefHelper = PlayerPrefHelper.Instance;
			if (prefHelper == null)
			{
				Debug.LogError("GameScreen::SavePlayerCredits - Unable to get PlayerPrefHelper instance.  NULL returned.");
				return;
			}

			if (addValue > 0)
			{
				prefHelper.SetInt("playerCredits", playerCredits + addValue);
			}
			else
			{
				prefHelper.SetInt("playerCredits", playerCredits);
			}
		}

		/// <summary>
		/// Steps the bet by one and wraps past MAX_BET, so 5 becomes 1.
		/// </summary>
		private void OnBet1Pressed()
		{
			if (cardsInPlay || collectingBonus)
			{
				return;
			}
			playerBet++;
			if (playerBet > GameScreen.MAX_BET)
			{
				playerBet = 1;
			}
			IncrementSingleBet();
			AudioManager.Instance.PlaySound("POKER_CHIP_1");
		}

		/// <summary>
		/// Sets the bet straight to MAX_BET; ignored during a hand or bonus payout like Bet 1.
		/// </summary>
		private void OnBetMaxPressed()
		{
			if (cardsInPlay || collectingBonus)
			{
				return;
			}

			playerBet = GameScreen.MAX_BET;
			IncrementMaxBet();
			AudioManager.Instance.PlaySound("POKER_CHIP_9");
		}

		/// <summary>
		/// Both bet paths only refresh the bet text and column highlight through BETTING.
		/// </summary>
		private void IncrementSingleBet()
		{
			DoUpdate(ScreenState.BETTING);
		}

		private void IncrementMaxBet()
		{
			DoUpdate(ScreenState.BETTING);
		}

		/// <summary>
		/// Options and Add open their screens on top of this one without checking the hand flags.
		/// </summary>
		private void OnOptionsPressed()
		{
			OptionsScreen newScreen = new OptionsScreen();
			ScreenManager.Instance.AddScreen(newScreen);
			AudioManager.Instance.PlaySound("POKER_CHIP_1");
		}

		private void OnAddPressed()
		{
			GetMoreScreen newScreen = new GetMoreScreen();
			ScreenManager.Instance.AddScreen(newScreen);
			AudioManager.Instance.PlaySound("POKER_CHIP_1");
		}

		/// <summary>
		/// Flips only cards not marked as held, one CARD_FLIP_DELAY_TIME apart; held cards do not
		/// use up a delay step. Holding cards 0 and 2 flips card 1 at 0.2, card 3 at 0.4 and card 4
		/// at 0.6 seconds, and the final callback runs at 0.85.
		/// </summary>
		private void FlipPlayerCards(Action action)
		{
			Core core = Core.Instance;
			if (core != null)
			{
				float delayTime = CARD_FLIP_DELAY_TIME;

				if (!cardGameObjects[0].ShowHold)
				{
					core.GameStartCoroutine(core.Wait(delayTime, delegate()
					{
						cardGameObjects[0].Flip();
					}));
					delayTime += CARD_FLIP_DELAY_TIME;
				}

				if (!cardGameObjects[1].ShowHold)
				{
					core.GameStartCoroutine(core.Wait(delayTime, delegate()
					{
						cardGameObjects[1].Flip();
					}));
					delayTime += CARD_FLIP_DELAY_TIME;
				}

				if (!cardGameObjects[2].ShowHold)
				{
					core.GameStartCoroutine(core.Wait(delayTime, delegate()
					{
						cardGameObjects[2].Flip();
					}));
					delayTime += CARD_FLIP_DELAY_TIME;
				}

				if (!cardGameObjects[3].ShowHold)
				{
					core.GameStartCoroutine(core.Wait(delayTime, delegate()
					{
						cardGameObjects[3].Flip();
					}));
					delayTime += CARD_FLIP_DELAY_TIME;
				}

				if (!cardGameObjects[4].ShowHold)
				{
					core.GameStartCoroutine(core.Wait(delayTime, delegate()
					{
						cardGameObjects[4].Flip();
					}));
				}

				// With Steam running, each held card sets an achievement whose name is built from
				// GetInfo(index + 1) with hyphens changed to underscores.
				if(cardGameObjects[0].ShowHold && SteamManager.Initialized)
                {
					SteamUserStats.SetAchievement("ACHIEVEMENT_HOLD_"+cardGameObjects[0].GetInfo(1).Replace('-','_'));
					SteamUserStats.StoreStats();
				}
				if (cardGameObjects[1].ShowHold && SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_HOLD_" + cardGameObjects[1].GetInfo(2).Replace('-', '_'));
					SteamUserStats.StoreStats();
				}
				if (cardGameObjects[2].ShowHold && SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_HOLD_" + cardGameObjects[2].GetInfo(3).Replace('-', '_'));
					SteamUserStats.StoreStats();
				}
				if (cardGameObjects[3].ShowHold && SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_HOLD_" + cardGameObjects[3].GetInfo(4).Replace('-', '_'));
					SteamUserStats.StoreStats();
				}
				if (cardGameObjects[4].ShowHold && SteamManager.Initialized)
				{
					SteamUserStats.SetAchievement("ACHIEVEMENT_HOLD_" + cardGameObjects[4].GetInfo(5).Replace('-', '_'));
					SteamUserStats.StoreStats();
				}

				// Runs 0.25 seconds after the last scheduled flip: switches the Deal button label
				// and then calls the follow-up action.
				core.GameStartCoroutine(core.Wait(delayTime + 0.25f, delegate()
					{
						
						SwitchDealButtonText();
						if (action != null)
						{
							action();
						}
					}));

				
			}
		}

		/// <summary>
		/// Evaluates the final hand, shows its description and row highlight, and looks up the
		/// payout by the combination's enum name in the XML pay table, taking the column for the
		/// current bet. A name missing from the table pays 0.
		/// </summary>
		private void DetermineWinnings()
		{
			PokerGame pokerGame = PokerGame.Instance;
			if (pokerGame != null)
			{
				HandEvaluator.CardCombinations comb = pokerGame.Evaluator.EvaluateHand(pokerGame.PlayerHand);
				string key = comb.ToString();
				Dictionary<string, PokerHandTable> table = XMLManager.Instance.PokerHandTable;
				string description = pokerGame.Evaluator.GetHandDescription();
				handText.text = description;
				UpdateTableRowHighlight(comb);
				int winnings = 0;
				if (table.ContainsKey(key))
				{
					switch (playerBet)
					{
					case 1:
						winnings = table[key].bet1;
						break;
					case 2:
						winnings = table[key].bet2;
						break;
					case 3:
						winnings = table[key].bet3;
						break;
					case 4:
						winnings = table[key].bet4;
						break;
					case 5:
						winnings = table[key].bet5;
						break;
					default:
						break;
					}
				}

				// The callback runs right after the count-up is scheduled, so the win panel,
				// leaderboard check, EndHand and save all happen while credits are still counting.
				UpdatePlayerCredits(winnings, delegate()
					{
						if (winnings > 0)
						{
							// Picks the win sprite whose name equals the winnings as text;
							// winnings of 25 pick the sprite named "25". If none matches, the Win
							// Text sprite is left as it is.
							for(int i = 0; i < GameObject.Find("WinTextBg").GetComponent<WinPCtrl>().WinNumSpr.Length; i++)
							{
								if (winnings.ToString() == GameObject.Find("WinTextBg").GetComponent<WinPCtrl>().WinNumSpr[i].name)
								{
									GameObject.Find(GameScreen.UI_WIN_TEXT).GetComponent<Image>().sprite = GameObject.Find("WinTextBg").GetComponent<WinPCtrl>().WinNumSpr[i];
								}
							}
							GameObject.Find("WinTextBg").GetComponent<WinPCtrl>().AnimUP();
						}
						if (SteamManager.Initialized)
						{
							
							// scoreDiff collects the net result of each hand: a lost hand at bet 5
							// adds -5, so four such hands reach -20 and start a leaderboard
							// update. The downloadingScores flag keeps a second download from
							// starting while one is pending.
							scoreDiff = (scoreDiff - playerBet) + winnings;
							if (Math.Abs(scoreDiff) >= 20 && !downloadingScores)
							{
								downloadingScores = true;
								SteamLeaderboardsMain.Instance.ScoreDownloadSource = ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser;
								SteamLeaderboardsMain.Instance.DownloadScores("Leaders", (LeaderboardsDownloadedScoresEventArgs p_leaderboardArgs) =>
								{
									int tempScore = 0;
									foreach (var v in p_leaderboardArgs.Scores)
									{
										if (v.IsCurrentUserScore)
										{
											SteamLeaderboardsMain.Instance.ScoreUploadMethod = ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate;
											// The user's current leaderboard score plus the
											// collected difference is uploaded, floored at 0; if
											// the user has no entry in the downloaded scores, 0 is
											// uploaded.
											tempScore = v.Score + scoreDiff;
											if (tempScore < 0)
											{
												tempScore = 0;
											}
											break;
										}
									}

									SteamLeaderboardsMain.Instance.UploadScore("Leaders", tempScore, (LeaderboardsUploadedScoreEventArgs p_onUploadedScore) =>
									{

									});
									Debug.Log("tempScore "+ tempScore);
									Debug.Log("scoreDiff " + scoreDiff);
									// scoreDiff is read and reset inside the callback, so hands
									// finished while the download was pending are included in this
									// upload.
									scoreDiff = 0;
									downloadingScores = false;
								});
							}
						}

							// EndHand clears cardsInPlay and isDealingCards so that Deal,
							// bet and menu input are accepted again.
							EndHand();
							// playerCredits has not risen yet at this point, so adding winnings
							// saves the final total; with 40 credits and a win of 10 the stored
							// value is 50.
							SavePlayerCredits(winnings);
						
					});
			}
		}

		/// <summary>
		/// Ends a hand's input lock; the Deal button state was already set back to DEAL by the last
		/// flip.
		/// </summary>
		private void EndHand()
		{
			cardsInPlay = false;
            isDealingCards = false;
		}

		/// <summary>
		/// Shows the dealt hand's description and row highlight so the player sees what they hold;
		/// nothing is paid here.
		/// </summary>
		private void DetermineInitialHand()
		{
			PokerGame pokerGame = PokerGame.Instance;
			if (pokerGame != null)
			{
				HandEvaluator.CardCombinations comb = pokerGame.Evaluator.EvaluateHand(pokerGame.PlayerHand);
				UpdateTableRowHighlight(comb);
				string description = pokerGame.Evaluator.GetHandDescription();
				handText.text = description;
			}
		}

		/// <summary>
		/// Two passes: first reset every unheld card view, then draw a replacement for each unheld
		/// index into PlayerHand and show it. 0.1 seconds later the unheld cards flip and the round
		/// moves to RESULTS.
		/// </summary>
		private void DrawNewCards()
		{
			cardInteractionEnabled = false;
            isDealingCards = true;

			Core core = Core.Instance;
			PokerGame pokerGame = PokerGame.Instance;
			if (core != null && pokerGame != null)
			{
				for (int i = 0; i < 5; i++)
				{
					if (!cardGameObjects[i].ShowHold)
					{
						cardGameObjects[i].Reset();
					}
				}

				for (int i = 0; i < 5; i++)
				{
					if (!cardGameObjects[i].ShowHold)
					{
						pokerGame.GetNextCard(i);
						cardGameObjects[i].ShowCardValue(pokerGame.PlayerHand[i]);
					}

				}
				core.GameStartCoroutine(core.Wait(0.1f, delegate()
					{ 
						FlipPlayerCards(delegate()
						{
							DoUpdate(ScreenState.RESULTS);
						});
					}));
			}
		}

		/// <summary>
		/// Single entry point for stage changes; each case runs its step at once, and the delayed
		/// callbacks from dealing and drawing call back into it for the next stage.
		/// </summary>
		private void DoUpdate(ScreenState screenState)
		{
			switch (screenState)
			{
			case ScreenState.WAIT_FOR_BET:
				UpdateBetColumnHighlight();
				break;
			case ScreenState.BETTING:
				UpdatePlayerBet();
				UpdateBetColumnHighlight();
				break;
			case ScreenState.DEAL:
				rowHighlight.SetActive(false);
				DealCards();
				ShowBetMaxText(false);
				break;
			case ScreenState.CALCULATE_INITIAL_HAND:
				DetermineInitialHand();
                // Clearing isDealingCards lets a DRAW press through; cardsInPlay stays true until
                // the hand ends.
                isDealingCards = false;
				break;
			case ScreenState.WAIT_FOR_HOLDS:
				break;
			case ScreenState.DRAW:
				DrawNewCards();
				break;
			case ScreenState.CALCULATE_HAND:

				break;
			case ScreenState.RESULTS:
				// The side buttons are enabled right after DetermineWinnings schedules the
				// count-up, not when counting ends.
				DetermineWinnings();
				EnableUIButtons();
				ShowBetMaxText(true);
				break;
			}
		}

		/// <summary>
		/// Writes playerCredits to the credits text; before the text is found it only logs a
		/// warning.
		/// </summary>
		public void UpdatePlayerCreditsText()
		{
			if (playerCreditsText == null)
			{
				Debug.LogWarning("UpdatePlayerCreditsText - playerCreditsText is null.");
				return;
			}
			playerCreditsText.text = playerCredits.ToString();
		}

		/// <summary>
		/// Public credit rewards of 15, 25 and 5 credits; each one clears collectingBonus through
		/// the immediately run action.
		/// </summary>
		public void RewardPlayerCredits()
		{
			UpdatePlayerCredits(15, delegate()
				{
					collectingBonus = false;
				});
		}

		public void VideoAdPlayerCredits()
		{
			UpdatePlayerCredits(25, delegate()
				{
					collectingBonus = false;
				});
		}

		public void PartialRewardPlayerCredits()
		{
			UpdatePlayerCredits(5, delegate()
				{
					collectingBonus = false;
				});
		}

		/// <summary>
		/// Deal and Bonus are left enabled; their handlers check the hand flags instead.
		/// </summary>
		private void DisableUIButtons()
		{
			menuButton.DisableButton();
			optionsButton.DisableButton();
			bet1Button.DisableButton();
			betMaxButton.DisableButton();
			addCreditsButton.DisableButton();
		}

		private void EnableUIButtons()
		{
			menuButton.EnableButton();
			optionsButton.EnableButton();
			bet1Button.EnableButton();
			betMaxButton.EnableButton();
			addCreditsButton.EnableButton();
		}

		/// <summary>
		/// Shows or hides the optional Bet Max hint; hidden while a hand is dealt and shown again
		/// at RESULTS.
		/// </summary>
		private void ShowBetMaxText(bool torf)
		{
			if (betMaxText != null)
			{
				betMaxText.SetActive(torf);
			}
		}
	}
}
