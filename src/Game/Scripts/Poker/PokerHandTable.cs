namespace Game.Scripts.Poker
{
	/// <summary>
	/// The payouts of one hand for bets of 1 to 5 coins.
	/// </summary>
	public class PokerHandTable
	{
		public int bet1;
		public int bet2;
		public int bet3;
		public int bet4;
		public int bet5;
	}
}
