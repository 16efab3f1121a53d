/*
 * Plays whole poker hands through the UI and checks the credits, saved data and pay-table payout.
 * Also checks hold toggling, bet cycling, and hand ranking on hands parsed from short text.
 */
using System.Linq;
using Game.Scripts;
using Game.Scripts.Poker;
using Game.Scripts.XML;
using LapinerTools.Steam.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Scripts.Poker.HandEvaluator;

public class PokerTests
{
	[Fact]
	public void ARoundPaysTheTableForTheFinalHand()
	{
		Play.Start();
		// New Game starts at 100 credits. The test expects the download callback to have set board
		// to that leaderboard score before the next assert.
		Play.Click("New Game", 1f);
		Assert.Equal(100, Play.Credits);
		int board = 0;
		SteamLeaderboardsMain.Instance.DownloadScores("Leaders", args => board = args.Scores.Single().Score);
		Assert.Equal(100, board);

		Play.Click("Bet Max");
		Play.Click("Deal", 2f);
		// Bet Max stakes five coins, so 100 - 5 = 95 both on screen and in the saved player data.
		Assert.Equal(95, Play.Credits);
		Assert.Equal(95, PlayerData.Instance.Credits);
		Assert.Equal("DRAW", Play.Text("Deal/Text"));
		Assert.Equal("BtnDraw", GameObject.Find("Deal/Yellow Button").GetComponent<RawImage>().texture.name);
		// The second Deal press draws and ends the hand.
		Play.Click("Deal", 2f);

		PokerGame game = PokerGame.Instance;
		CardCombinations hand = game.Evaluator.EvaluateHand(game.PlayerHand);
		PokerHandTable row;
		// The payout is looked up by the hand's enum name in the pay table's bet5 column. A hand
		// that is not in the table pays zero.
		int payout = XMLManager.Instance.PokerHandTable.TryGetValue(hand.ToString(), out row) ? row.bet5 : 0;
		// The wait scales with the payout, for example 40 credits waits 40 * 0.075 + 1 = 4
		// seconds, so the win is fully credited before the check.
		Play.Wait(payout * 0.075f + 1f);
		Assert.Equal(95 + payout, Play.Credits);
		Assert.Equal(95 + payout, PlayerData.Instance.Credits);
		Assert.Equal("DEAL", Play.Text("Deal/Text"));
		if (payout > 0)
		{
			// The win banner's sprite is named after the amount won.
			Assert.Equal(payout.ToString(), GameObject.Find("Win Text").GetComponent<Image>().sprite.name);
			Assert.Equal("WinPP", GameObject.Find("WinTextBg").GetComponent<Animator>().state);
		}
	}

	[Fact]
	public void HoldTogglesOnlyBetweenDealAndDrawAndKeepsTheCard()
	{
		Play.Start();
		Play.Click("New Game", 1f);
		// Before the first deal a card click sets no hold.
		Play.Click("Card 1");
		Assert.False(Play.Shown("Card 1/Hold"));
		Play.Click("Deal", 2f);
		Play.Click("Card 2");
		Play.Click("Card 3");
		// A second click on the same card clears its hold.
		Play.Click("Card 3");
		Assert.True(Play.Shown("Card 2/Hold"));
		Assert.False(Play.Shown("Card 3/Hold"));
		// The snapshot is taken before the draw so the dealt cards can be compared afterwards.
		Card[] dealt = PokerGame.Instance.PlayerHand.ToArray();
		Play.Click("Deal", 2f);
		Card[] drawn = PokerGame.Instance.PlayerHand;
		Assert.Same(dealt[1], drawn[1]);
		// Every position except the held one must get a card that was not in the dealt hand.
		Assert.Empty(drawn.Where((card, i) => i != 1).Intersect(dealt));
		// After the draw the click is refused, so card 2 keeps its hold mark.
		Play.Click("Card 2");
		Assert.True(Play.Shown("Card 2/Hold"));
	}

	[Fact]
	public void BetCyclesOneToFiveAndIsRefusedInAHand()
	{
		Play.Start();
		Play.Click("New Game", 1f);
		// A new game starts at a bet of 1. Each Bet 1 press raises it by one and moves the column
		// highlight.
		for (int bet = 2; bet <= 5; bet++)
		{
			Play.Click("Bet 1");
			Assert.Equal(bet.ToString(), Play.Text("Player Bet"));
			Assert.True(Play.Shown("Column Highlight - " + bet));
			Assert.False(Play.Shown("Column Highlight - " + (bet - 1)));
		}
		// From 5, Bet 1 wraps back to 1.
		Play.Click("Bet 1");
		Assert.Equal("1", Play.Text("Player Bet"));
		Play.Click("Bet Max");
		Assert.Equal("5", Play.Text("Player Bet"));
		Play.Click("Bet 1");
		Play.Click("Deal", 2f);
		// During a hand both bet buttons are refused, so the bet stays at 1.
		Play.Click("Bet Max");
		Play.Click("Bet 1");
		Assert.Equal("1", Play.Text("Player Bet"));
	}

	/// <summary>
	/// The ace plays low in A-2-3-4-5, but a run cannot wrap past the ace. A pair below jacks ranks
	/// as NONE.
	/// </summary>
	[Theory]
	[InlineData("TS JS QS KS AS", CardCombinations.ROYAL_FLUSH)]
	[InlineData("9H TH JH QH KH", CardCombinations.STRAIGHT_FLUSH)]
	[InlineData("AD 2D 3D 4D 5D", CardCombinations.STRAIGHT_FLUSH)]
	[InlineData("7C 7D 7H 7S 2C", CardCombinations.FOUR_OF_A_KIND)]
	[InlineData("3C 3D 3H KS KC", CardCombinations.FULL_HOUSE)]
	[InlineData("2H 5H 9H JH KH", CardCombinations.FLUSH)]
	[InlineData("5C 6D 7H 8S 9C", CardCombinations.STRAIGHT)]
	[InlineData("AC 2D 3H 4S 5C", CardCombinations.STRAIGHT)]
	[InlineData("QC KD AH 2S 3C", CardCombinations.NONE)]
	[InlineData("8C 8D 8H KS 2C", CardCombinations.THREE_OF_A_KIND)]
	[InlineData("4C 4D 9H 9S AC", CardCombinations.TWO_PAIR)]
	[InlineData("JC JD 2H 5S 9C", CardCombinations.JACKS_OR_BETTER)]
	[InlineData("TC TD 2H 5S 9C", CardCombinations.NONE)]
	public void HandsFollowJacksOrBetterRules(string cards, CardCombinations expected)
	{
		HandEvaluator evaluator = new HandEvaluator();
		// The rank index plus 2 gives '2' as 2, 'T' as 10 and 'A' as 14. Suits map C, D, H, S to 0
		// through 3.
		Card[] hand = cards.Split(' ').Select(card => new Card(
			(Card.Ranks)("23456789TJQKA".IndexOf(card[0]) + 2),
			(Card.Suits)"CDHS".IndexOf(card[1]))).ToArray();
		Assert.Equal(expected, evaluator.EvaluateHand(hand));
		// The description is the enum name with spaces, for example "FULL HOUSE", and it is empty
		// for NONE.
		Assert.Equal(expected == CardCombinations.NONE ? "" : expected.ToString().Replace('_', ' '), evaluator.GetHandDescription());
	}
}
