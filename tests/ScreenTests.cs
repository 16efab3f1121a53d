/*
 * Checks the screens around the game through the UI: language-driven title labels, saving and
 * restoring credits across restarts, the menu during a hand, the persisted sound setting and the
 * timed bonus. The bonus is due on a fresh start and pays 15 credits.
 */
using System;
using Game.Scripts;
using Game.Scripts.Audio;
using Game.Scripts.Monetization;
using Game.Scripts.MonoBehavior;
using Game.Scripts.UI.Screens;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
	[Theory]
	[InlineData(null, "New Game", "Continue")]
	[InlineData("spanish", "Nuevo juego", "Continuar")]
	public void TitleLabelsFollowTheSteamLanguage(string language, string newGame, string continueLabel)
	{
		// A null value removes the variable. The finally block restores it even if Start throws,
		// so later tests start in the default language.
		Environment.SetEnvironmentVariable("STEAM_LANGUAGE", language);
		try
		{
			Play.Start();
		}
		finally
		{
			Environment.SetEnvironmentVariable("STEAM_LANGUAGE", null);
		}
		Assert.Equal(newGame, Play.Text("New Game/Label"));
		Assert.Equal(continueLabel, Play.Text("Continue/Label"));
		// An unknown key yields "Undefined".
		Assert.Equal("Undefined", LocalizationManager.Instance.GetText("NO_SUCH_KEY"));
	}

	[Fact]
	public void ContinueAfterARestartGetsTheSavedCredits()
	{
		Play.Start();
		// Continue with no saved data gives 0 credits, and with nothing to bet Deal deals no
		// cards.
		Play.Click("Continue", 1f);
		Assert.Equal(0, Play.Credits);
		Play.Click("Deal", 1f);
		Assert.Equal("DEAL", Play.Text("Deal/Text"));
		Assert.False(Play.Shown("Card 1/Face"));

		Play.Start();
		Play.Click("New Game", 1f);
		// The default bet of 1 costs one credit, leaving 99, which a restart that keeps the
		// preferences restores through Continue.
		Play.Click("Deal", 2f);
		Assert.Equal(99, Play.Credits);
		Play.Start(keepPrefs: true);
		Play.Click("Continue", 1f);
		Assert.Equal(99, Play.Credits);
	}

	[Fact]
	public void MenuIsRefusedInAHandThenContinueKeepsTheCredits()
	{
		Play.Start();
		Play.Click("New Game", 1f);
		Play.Click("Deal", 2f);
		// Menu is refused mid-hand, so the game screen stays.
		Play.Click("Menu", 1f);
		Assert.True(Play.Shown("ui_game_screen"));
		// The long wait lets the draw and any payout finish before the credits are read.
		Play.Click("Deal", 30f);
		int credits = Play.Credits;
		Play.Click("Menu", 1f);
		Assert.False(Play.Shown("ui_game_screen"));
		Play.Click("Continue", 1f);
		Assert.Equal(credits, Play.Credits);
		Play.Click("Bonus");
		Play.Click("Menu", 1f);
		Play.Click("Continue", 1f);
		// The bonus collected in the game is kept across Menu and Continue.
		Assert.Equal(credits + 15, Play.Credits);
	}

	[Fact]
	public void SoundPreferenceMutesAndComesBackAtTheNextStart()
	{
		Play.Start();
		Play.Click("New Game", 1f);
		// The AudioSource's played list records clip names, so clearing it isolates the sounds of
		// the next click.
		var played = Core.Instance.GetComponent<AudioSource>().played;
		Play.Click("Sound Icon");
		Assert.True(Play.Shown("Sound Icon/Off"));
		played.Clear();
		Play.Click("Bet 1");
		Assert.Empty(played);

		Play.Start(keepPrefs: true);
		Play.Click("Continue", 1f);
		Assert.True(Play.Shown("Sound Icon/Off"));
		// The list is fetched again because the restart built a new Core.
		played = Core.Instance.GetComponent<AudioSource>().played;
		Play.Click("Bet 1");
		Assert.Empty(played);
		Play.Click("Options");
		Assert.True(Play.Shown("Sound FX/Off"));
		Play.Click("Sound FX");
		Assert.True(Play.Shown("Sound FX/On"));
		Play.Click("Close Button");
		Assert.Null(ScreenManager.Instance.GetScreen("OptionsScreen"));
		played.Clear();
		Play.Click("Bet 1");
		// With Sound FX back on, one Bet 1 press plays the chip clip twice.
		Assert.Equal(new[] { "POKER_CHIP_1", "POKER_CHIP_1" }, played);
	}

	[Fact]
	public void GetMoreCollectsTheBonusOnceReady()
	{
		Play.Start();
		Play.Click("New Game", 1f);
		Play.Click("Add");
		Assert.Contains("DoShow", GameObject.Find("ui_getmore_screen").GetComponent<Animator>().triggers);
		Assert.True(Play.Shown("bonus_collect_image"));
		Play.Click("bonus_button", 2f);
		Assert.Equal(115, Play.Credits);
		Assert.Equal(115, PlayerData.Instance.Credits);
		Assert.Null(ScreenManager.Instance.GetScreen("GetMoreScreen"));

		Play.Click("Add");
		Assert.True(Play.Shown("bonus_countdown_image"));
		// After a collection the countdown shows just under an hour, which allows a few elapsed
		// seconds.
		Assert.Matches(@"^00:59:5\d$", Play.Text("bonus_time_text"));
		Play.Click("bonus_button", 2f);
		Assert.Equal(115, Play.Credits);

		// Writing the current ticks to nextTimeBonus makes the bonus due now, and the open screen
		// picks this up within the next frames.
		PlayerPrefs.SetString("nextTimeBonus", DateTime.UtcNow.Ticks.ToString());
		Play.Wait(0.1f);
		Assert.True(Play.Shown("bonus_collect_image"));
		var bonusText = GameObject.Find("bonus_time_text").GetComponent<Text>();
		Play.Click("bonus_button", 2f);
		Assert.Equal(130, Play.Credits);
		Assert.Null(ScreenManager.Instance.GetScreen("GetMoreScreen"));
		Play.Wait(0.1f);
		// The text component kept from the closed screen is emptied after the collection.
		Assert.Equal("", bonusText.text);
	}

	[Fact]
	public void BonusButtonPaysOnlyWhenReady()
	{
		Play.Start();
		Play.Click("New Game", 1f);
		// "00:00:00" on a fresh start means the bonus is ready.
		Assert.Equal("00:00:00", Play.Text("Bonus Button Text"));
		Play.Click("Bonus", 2f);
		Assert.Equal(115, Play.Credits);
		Assert.False(TimedBonusManager.Instance.ReadyToCollect);
		Play.Click("Bonus", 2f);
		Assert.Equal(115, Play.Credits);
		Assert.Matches(@"^00:59:5\d$", Play.Text("Bonus Button Text"));
	}
}
