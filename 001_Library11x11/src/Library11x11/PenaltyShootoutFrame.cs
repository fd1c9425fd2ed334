/*
 * A Frame carrying two lists of bool kick results, one per team, both starting empty.
 */
using System.Collections.Generic;
namespace Library11x11
{
	public class PenaltyShootoutFrame : Frame
	{
		public List<bool> homeTeamAttempts = new List<bool>();
		public List<bool> guestTeamAttempts = new List<bool>();
		
		public PenaltyShootoutFrame() : base()
		{
			
		}
		
		public PenaltyShootoutFrame(Frame source) : base(source)
		{

		}
	}
}
