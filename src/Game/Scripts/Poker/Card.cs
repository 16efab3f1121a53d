namespace Game.Scripts.Poker
{
	public class Card
	{
		public enum Suits
		{
			CLUBS,
			DIAMONDS,
			HEARTS,
			SPADES
		}

		/// <summary>
		/// The value of each rank is its order, from 2 up to the ace at 14.
		/// </summary>
		public enum Ranks
		{
			TWO = 2,
			THREE,
			FOUR,
			FIVE,
			SIX,
			SEVEN,
			EIGHT,
			NINE,
			TEN,
			JACK,
			QUEEN,
			KING,
			ACE
		}

		public Card(Ranks rank, Suits suit)
		{
			Rank = rank;
			Suit = suit;
		}

		public Ranks Rank { get; private set; }

		public Suits Suit { get; private set; }

		/// <summary>
		/// Rank and suit joined with '-', such as "QUEEN-HEARTS".
		/// </summary>
		public override string ToString()
		{
			return Rank + "-" + Suit;
		}
	}
}
