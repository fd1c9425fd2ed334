/*
 * Holds the counters that BalanceTimeRecord fills in: named trigger counts, per-team event tallies
 * kept in Scores, and stamina loss per position for each side. The constructor creates every
 * container empty, so the event handlers can add to them without null checks.
 */
using System.Collections.Generic;

namespace Library11x11
{
	public class BalanceStatistics
	{
		public Dictionary<string, int> triggerCounter;
		public Scores struggles;
		public Scores successStruggles;
		public Scores tacklings;
		public Scores successTacklings;
		public Scores intercepts;
		public Scores shotDecisions;
		public Scores injuries;
		public Scores injuriesHeavy;
		public Dictionary<Positions, float> staminaLossHome;
		public Dictionary<Positions, float> staminaLossGuest;

		public BalanceStatistics()
		{
			triggerCounter = new Dictionary<string, int>();
			struggles = new Scores();
			successStruggles = new Scores();
			tacklings = new Scores();
			successTacklings = new Scores();
			intercepts = new Scores();
			shotDecisions = new Scores();
			injuries = new Scores();
			injuriesHeavy = new Scores();
			staminaLossHome = new Dictionary<Positions, float>();
			staminaLossGuest = new Dictionary<Positions, float>();
		}
	}
}
