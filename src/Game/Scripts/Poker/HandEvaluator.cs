using System.Linq;

namespace Game.Scripts.Poker
{
	/// <summary>
	/// Jacks or Better rules.
	/// </summary>
	public class HandEvaluator
	{
		public enum CardCombinations
		{
			NONE,
			JACKS_OR_BETTER,
			TWO_PAIR,
			THREE_OF_A_KIND,
			STRAIGHT,
			FLUSH,
			FULL_HOUSE,
			FOUR_OF_A_KIND,
			STRAIGHT_FLUSH,
			ROYAL_FLUSH
		}

		private CardCombinations lastCombination = CardCombinations.NONE;

		/// <summary>
		/// The ace counts high or low in a straight. A single pair pays only from jacks up.
		/// </summary>
		public CardCombinations EvaluateHand(Card[] hand)
		{
			// Rank groups, largest first: [4, 1] is four of a kind, [3, 2] a full house.
			var groups = hand.GroupBy(card => card.Rank).OrderByDescending(group => group.Count()).ToList();
			int[] ranks = hand.Select(card => (int)card.Rank).OrderBy(rank => rank).ToArray();
			bool flush = hand.All(card => card.Suit == hand[0].Suit);
			bool straight = groups.Count == 5 && (ranks[4] - ranks[0] == 4 || ranks.SequenceEqual(new[] { 2, 3, 4, 5, 14 }));

			if (straight && flush)
			{
				lastCombination = ranks[0] == (int)Card.Ranks.TEN ? CardCombinations.ROYAL_FLUSH : CardCombinations.STRAIGHT_FLUSH;
			}
			else if (groups[0].Count() == 4)
			{
				lastCombination = CardCombinations.FOUR_OF_A_KIND;
			}
			else if (groups[0].Count() == 3)
			{
				lastCombination = groups[1].Count() == 2 ? CardCombinations.FULL_HOUSE : CardCombinations.THREE_OF_A_KIND;
			}
			else if (flush)
			{
				lastCombination = CardCombinations.FLUSH;
			}
			else if (straight)
			{
				lastCombination = CardCombinations.STRAIGHT;
			}
			else if (groups[0].Count() == 2)
			{
				lastCombination = groups[1].Count() == 2 ? CardCombinations.TWO_PAIR
					: groups[0].Key >= Card.Ranks.JACK ? CardCombinations.JACKS_OR_BETTER : CardCombinations.NONE;
			}
			else
			{
				lastCombination = CardCombinations.NONE;
			}
			return lastCombination;
		}

		/// <summary>
		/// The name of the hand last evaluated, such as "TWO PAIR"; empty when it pays nothing.
		/// </summary>
		public string GetHandDescription()
		{
			return lastCombination == CardCombinations.NONE ? string.Empty : lastCombination.ToString().Replace('_', ' ');
		}
	}
}
