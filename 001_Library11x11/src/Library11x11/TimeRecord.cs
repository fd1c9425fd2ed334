/*
 * Record of one generated time of a match: its frames, statistics, game events, final footballer
 * stamina and positions, and the stoppage minutes added. incSlowmodeCount raises a counter, and
 * addCompensateMinutes later turns that count into added minutes, capped at six.
 */
using System;
using System.Collections.Generic;

namespace Library11x11
{
	[Serializable]
	public class TimeRecord
	{
		private bool _timeIsCompensated = false;
		private bool _isTutorial = false;

		private const byte MAX_COMPENSATED_MINUTES = 6;

		private byte _addedMinutes;
		private byte _slowmodeCount = 0;

		protected MatchType _matchType;
		protected TimeNumber _timeNumber;
		protected List<Frame> _frames;
		protected Statistics _stats;

		private List<Pair<Footballer, float>> _finalFootballersStamina = new List<Pair<Footballer, float>>();
		private List<Pair<Footballer, Positions>> _finalFootballersPosition = new List<Pair<Footballer, Positions>>();

		private List<AbstractGameEvent> _gameEvents;

		public TimeRecord(GenerationParameters generationParams, Statistics stats = null)
		{
			// 700 is only an initial capacity; the list grows past it.
			this._frames = new List<Frame>(700);
			this._addedMinutes = 0;
			this._timeNumber = generationParams.TimeNumber;
			// The given statistics are copied, so this time starts from their values without
			// changing them, and null gives empty statistics.
			this._stats = new Statistics(stats);
			this._matchType = generationParams.MatchType;
			this._isTutorial = generationParams.IsTutorial;
			this._gameEvents = new List<AbstractGameEvent>();
		}
		
		public TimeRecord(TimeRecord source)
		{
			// Frames, statistics and game events are shared by reference with the source. The
			// tutorial flag, compensation flag, slow-mode count and final stamina and position
			// lists are not copied and keep their defaults.
			this._frames = source.Frames;
			this._addedMinutes = source.AddedMinutes;
			this._timeNumber = source.TimeNumber;
			this._stats = source.Stats;
			this._matchType = source.MatchType;
			this._gameEvents = source.GameEvents;
		}

		public TimeNumber TimeNumber
		{
			get { return _timeNumber; }
		}

		public byte AddedMinutes
		{
			get { return _addedMinutes; }
			set { _addedMinutes = value; }
		}

		public List<Frame> Frames
		{
			get { return _frames; }
		}

		public Statistics Stats
		{
			get { return _stats; }
		}

		public List<Pair<Footballer, float>> FootballersStamina
		{
			get { return _finalFootballersStamina; }
		}

		public List<Pair<Footballer, Positions>> FootballersPositions
		{
			get { return _finalFootballersPosition; }
		}

		internal void addCompensateMinutes()
		{
			this._timeIsCompensated = true;
			// Sets the value rather than adding to it: a count of 4 gives 4 minutes, and a count
			// of 9 gives 6.
			this._addedMinutes = Math.Min(_slowmodeCount, MAX_COMPENSATED_MINUTES);
		}

		internal void incSlowmodeCount()
		{
			// This is a byte, so in the default unchecked context it wraps to 0 after 255.
			this._slowmodeCount++;
		}

		public bool IsTimeCompensated
		{
			get { return _timeIsCompensated; }
			set { _timeIsCompensated = value; }
		}

		public bool IsTutorial
		{
			get { return _isTutorial; }
		}

		internal MatchType MatchType
		{
			get { return _matchType; }
		}

		public List<AbstractGameEvent> GameEvents
		{
			get { return _gameEvents; }
		}
	}
}
