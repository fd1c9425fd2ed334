/*
 * Time record for a penalty shootout that appends each kick result to the kicking team's list,
 * true for a success and false for a fail. Any team other than HOME counts as guest, and the
 * initial capacity of 5 is no limit.
 */
using System.Collections.Generic;

namespace Library11x11
{
	public class PenaltyShootoutRecord : TimeRecord
	{
		public List<bool> homeTeamAttempts = new List<bool>(5);
		public List<bool> guestTeamAttempts = new List<bool>(5);

		public PenaltyShootoutRecord() : base(new GenerationParameters(MatchType.PLAYOFF, TimeNumber.PENALTY_SHOOTOUT, false), null)
		{
		}

		public PenaltyShootoutRecord(TimeRecord source) : base(source)
		{

		}

		internal void addSuccessAttempt(TeamType teamType)
		{
			if (teamType == TeamType.HOME)
				homeTeamAttempts.Add(true);
			else
				guestTeamAttempts.Add(true);
		}

		internal void addFailAttempt(TeamType teamType)
		{
			if (teamType == TeamType.HOME)
				homeTeamAttempts.Add(false);
			else
				guestTeamAttempts.Add(false);
		}
	}
}
