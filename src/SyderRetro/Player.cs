namespace SyderRetro
{
	/// <summary>
	/// The player of a run: the chosen ship, the run's score and the attributes kept across levels.
	/// </summary>
	public class Player
	{
		public PlayerLogicShip ship;
		public AttributesGroupLogic globalAttributes = new AttributesGroupLogic();

		/// <summary>
		/// The run's score: the Points of the levels played so far with their badges (the match
		/// stats' Points), which the score screen shows and sends.
		/// </summary>
		public float currentGlobalScore {
			get { return SyderRetroStats.Self.GetMatchStat("Points").floatValue; }
		}
	}
}
