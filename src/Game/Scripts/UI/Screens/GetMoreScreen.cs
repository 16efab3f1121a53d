/*
 * Popup screen that offers a timed bonus. On load it wires the bonus and close buttons, then shows
 * either the collect image or a countdown whose text a handler on Core.FrameUpdate refreshes each
 * frame from TimedBonusManager. Pressing the bonus button while the bonus is ready schedules the
 * next bonus, credits the player through the GameScreen found in ScreenManager, and closes the
 * popup. Closing detaches the frame handler, plays the hide animation and calls base.Close half a
 * second later.
 */
using Game.Scripts.Monetization;
using Game.Scripts.MonoBehavior;
using Game.Scripts.UI.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Scripts.UI.Screens
{
	public class GetMoreScreen : BaseScreen
	{
		public const string PREFAB_PATH = "Data/UI/Prefabs/GetMoreScreen/ui_getmore_screen";

		/// <summary>
		/// Child names passed to GetElement in OnLoaded to find the prefab's widgets.
		/// </summary>
		private const string UI_CLOSE_BUTTON = "Close Button";
		private const string UI_WATCH_VIDEOS_BUTTON = "watch_video_button";
		private const string UI_BONUS_BUTTON = "bonus_button";
		private const string UI_COUNTDOWN_IMAGE = "bonus_countdown_image";
		private const string UI_BONUS_IMAGE = "bonus_collect_image";
		private const string UI_BONUS_TEXT = "bonus_time_text";

		private bool transitioning;

		private GameObject countdownImage;
		private GameObject collectImage;
		private Text bonusText;

		private bool gettingAd = false;
		private bool collectingBonus = false;

		private GenericButton videoAdButton;
		private GenericButton timedBonusButton;
		private GenericButton closeButton;

		public enum RewardType
		{
			TIMED_BONUS,
			FULL_VIDEO_AD,
			PARTIAL_VIDEO_AD
		}

		public GetMoreScreen()
			: base(PREFAB_PATH)
		{
		}

		public override string ScreenName
		{
			get { return "GetMoreScreen"; }
		}

		public override string Layer
		{
			get { return "Popup"; }
		}

		public override void OnLoaded()
		{
			base.OnLoaded();

			var button = GetElement(UI_BONUS_BUTTON);
			if (button != null)
			{
				timedBonusButton = new GenericButton(button);
				timedBonusButton.Intialize(OnCollectBonusButtonPressed, "HOLD_BUTTON");
			}

			var timeBonusCloseButton = GetElement(UI_CLOSE_BUTTON);
			if (timeBonusCloseButton != null)
			{
				closeButton = new GenericButton(timeBonusCloseButton);
				closeButton.Intialize(delegate {
					CloseScreen();
				}, "POKER_CHIP_1");

			}
			countdownImage = GetElement(UI_COUNTDOWN_IMAGE);
			collectImage = GetElement(UI_BONUS_IMAGE);
			bonusText = GetElement(UI_BONUS_TEXT).GetComponent<Text>();

			TimedBonusManager manager = TimedBonusManager.Instance;

			// check to see if its time to show the time bonus.
			if (manager.ReadyToCollect)
			{
				ShowCollectButton();
			}
			else
			{ // show the countdown...
				ShowCountdownButton();
				// Only this branch attaches the per-frame handler; if the bonus is already ready,
				// nothing ticks until the bonus is collected.
				InitializeTimedBonus();
			}
			if (screenAnimator != null)
			{
				screenAnimator.SetTrigger("DoShow");
			}
		}

		public void CloseScreen()
		{
			// Detaching first stops UpdateTimedBonusText from writing to this screen once it
			// closes. Removing a handler that was never added does nothing.
			Core.Instance.FrameUpdate -= UpdateTimedBonusText;

			if (screenAnimator != null)
			{
				screenAnimator.SetTrigger("DoHide");
			}

			var core = Core.Instance;
			// The 0.5 second wait gives the DoHide animation time to play before base.Close(null)
			// runs.
			core.GameStartCoroutine(core.Wait(0.5f, () =>
			{
				base.Close(null);
			}));
		}

		private void InitializeTimedBonus()
		{
			// Removing before adding keeps exactly one subscription, so calling this again after a
			// collect does not make the text update twice per frame.
			Core.Instance.FrameUpdate -= UpdateTimedBonusText;
			Core.Instance.FrameUpdate += UpdateTimedBonusText;
		}

		private void UpdateTimedBonusText(float dt)
		{
			var manager = TimedBonusManager.Instance;

			// Once the bonus is ready, ShowCollectButton clears this text again on every frame, so
			// the collect state shows no time. The handler stays attached until CloseScreen.
			bonusText.text = TimedBonusManager.Instance.GetFormattedTime();
			if (manager.ReadyToCollect)
			{
				ShowCollectButton();
			}
		}

		private void ShowCollectButton()
		{
			bonusText.text = string.Empty;
			countdownImage.SetActive(false);
			collectImage.SetActive(true);
		}

		private void ShowCountdownButton()
		{
			bonusText.text = string.Empty;
			countdownImage.SetActive(true);
			collectImage.SetActive(false);
		}

		private void OnCollectBonusButtonPressed()
		{
			// The flag is cleared on both branches before the method returns.
			if (collectingBonus)
				return;

			collectingBonus = true;

			TimedBonusManager manager = TimedBonusManager.Instance;

			// A press before the bonus is ready only resets the flag.
			if (manager.ReadyToCollect)
			{
				// set the time bonus for the next time...
				TimedBonusManager.Instance.SetNextTimeBonus();

				// start watching for a new time...
				InitializeTimedBonus();

				ShowCountdownButton();

				collectingBonus = false;

				// reward the player...
				RewardPlayerCredits(RewardType.TIMED_BONUS);
				CloseScreen();
			}
			else
			{
				collectingBonus = false;
			}
		}

		private void RewardPlayerCredits(RewardType reward)
		{
			// With no GameScreen found, no credits are given, but the caller still closes the
			// screen.
			var gameScreen = ScreenManager.Instance.GetScreen("GameScreen") as GameScreen;

			if (gameScreen == null)
				return;

			// Each case calls one GameScreen reward method, then SavePlayerCredits with its own
			// amount: 15 for TIMED_BONUS, 25 for FULL_VIDEO_AD and 5 for PARTIAL_VIDEO_AD. In this
			// class, only TIMED_BONUS is ever requested.
			switch (reward)
			{
				// reward timed bonus...
				case RewardType.TIMED_BONUS:
				{
					gameScreen.RewardPlayerCredits();
					gameScreen.SavePlayerCredits(15);
					break;
				}

				// reward for full video...
				case RewardType.FULL_VIDEO_AD:
				{
					gameScreen.VideoAdPlayerCredits();
					gameScreen.SavePlayerCredits(25);
					break;
				}

				// reward for partial video...
				case RewardType.PARTIAL_VIDEO_AD:
				{
					gameScreen.PartialRewardPlayerCredits();
					gameScreen.SavePlayerCredits(5);
					break;
				}
			}
		}
	}
}
