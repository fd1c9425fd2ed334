/*
 * Collects the time records of one match keyed by TimeNumber, and takes the Stats of the most
 * recently added time as the match statistics.
 */
using System;
using System.Collections.Generic;

namespace Library11x11
{
	[Serializable]
	public class MatchRecord
	{
		private MatchOrder _matchOrder;
		private Dictionary<TimeNumber, TimeRecord> _allTimes = new Dictionary<TimeNumber, TimeRecord>();
		private Statistics _stats = new Statistics();

		public MatchRecord()
		{
			
		}

		public MatchRecord(MatchOrder matchOrder)
		{
			_matchOrder = matchOrder;
		}
		
		public MatchOrder MatchOrder
		{
			get { return _matchOrder; }
		}
		
		public void addTime(TimeNumber timeNumber, TimeRecord timeRecord)
		{
			// Dictionary.Add throws ArgumentException if a record for this time number is already
			// stored.
			_allTimes.Add(timeNumber, timeRecord);
			// The reference is kept, not copied, so later changes to that time's statistics show
			// here too.
			_stats = timeRecord.Stats;
		}
		
		public Statistics Stats
		{
			get { return _stats; }
			set { _stats = value; }
		}

		public Dictionary<TimeNumber, TimeRecord> Times
		{
			get { return _allTimes; }
		}
		
		/// <summary>
		/// Checks penalty shootout, then extra time, then second time, and returns null when none
		/// of these three is stored, whatever else is.
		/// </summary>
		internal TimeRecord getLastTime()
		{
			// Ищем последний сыгранный тайм
			if (_allTimes.ContainsKey(TimeNumber.PENALTY_SHOOTOUT))
				return _allTimes[TimeNumber.PENALTY_SHOOTOUT];
			else if (_allTimes.ContainsKey(TimeNumber.EXTRA_TIME))
				return _allTimes[TimeNumber.EXTRA_TIME];
			else if (_allTimes.ContainsKey(TimeNumber.SECOND_TIME))
				return _allTimes[TimeNumber.SECOND_TIME];
			else
				return null;
		}
	}
}
