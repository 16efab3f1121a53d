using System;
using System.Collections.Generic;

namespace Game.Scripts.Poker
{
	/// <summary>
	/// The deck and the player's five cards.
	/// </summary>
	public class PokerGame
	{
		/// <summary>
		/// PokerGame Singleton
		/// </summary>
		public static PokerGame Instance;

		private readonly Random random = new Random();
		private List<Card> deck = new List<Card>();
		private int nextCard;

		public PokerGame()
		{
			Instance = this;
			PlayerHand = new Card[5];
			Evaluator = new HandEvaluator();
		}

		public Card[] PlayerHand { get; private set; }

		public HandEvaluator Evaluator { get; private set; }

		/// <summary>
		/// Shuffles a fresh 52-card deck and deals five cards into PlayerHand.
		/// </summary>
		public void Deal()
		{
			deck.Clear();
			foreach (Card.Suits suit in Enum.GetValues(typeof(Card.Suits)))
			{
				foreach (Card.Ranks rank in Enum.GetValues(typeof(Card.Ranks)))
				{
					deck.Add(new Card(rank, suit));
				}
			}
			for (int i = deck.Count - 1; i > 0; i--)
			{
				int j = random.Next(i + 1);
				Card card = deck[i];
				deck[i] = deck[j];
				deck[j] = card;
			}
			nextCard = 0;
			for (int i = 0; i < PlayerHand.Length; i++)
			{
				GetNextCard(i);
			}
		}

		/// <summary>
		/// Puts the next card of the deck into PlayerHand[index].
		/// </summary>
		public void GetNextCard(int index)
		{
			PlayerHand[index] = deck[nextCard++];
		}
	}
}
