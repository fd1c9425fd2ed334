/*
 * Per-team match statistics: ten Scores counters, substitutions remaining, the game event list and
 * the warned footballers. A new instance is either empty or a copy of another. addStats merges
 * another instance's counters into this one, and clear resets them. Substitutions remaining start
 * at three per team, and neither addStats nor clear touches them.
 */
using System;
using System.Collections.Generic;

namespace Library11x11
{
	[Serializable]
	public class Statistics
	{
		private List<GameEvent> _gameEvents;
		private List<Footballer> _warnedFootballers;

		private Scores _scores = new Scores();
		private Scores _shots = new Scores();
		private Scores _shotsOnGoal = new Scores();
		private Scores _corners = new Scores();
		private Scores _fouls = new Scores();
		private Scores _ballPossession = new Scores();
		private Scores _yellowCards = new Scores();
		private Scores _redCards = new Scores();
		private Scores _allPasses = new Scores();
		private Scores _accuratePasses = new Scores();
		private Scores _substitutionsRemains = new Scores(3, 3);
		
		/// <summary>
		/// Field initializers run first, so a non-null source replaces each Scores with one built
		/// from the source's value. With null the initializer values stay, including three
		/// substitutions per side.
		/// </summary>
		public Statistics(Statistics stats)
		{
			if (stats != null)
			{
				_scores = new Scores(stats.Scores);
				_shots = new Scores(stats.Shots);
				_shotsOnGoal = new Scores(stats.ShotsOnGoal);
				_corners = new Scores(stats.Corners);
				_fouls = new Scores(stats.Fouls);
				_ballPossession = new Scores(stats.BallPossession);
				_yellowCards = new Scores(stats.YellowCards);
				_redCards = new Scores(stats.RedCards);
				_allPasses = new Scores(stats.AllPasses);
				_accuratePasses = new Scores(stats.AccuratePasses);
				// New lists, so adding to them leaves the source lists alone, while the GameEvent
				// and Footballer objects are shared.
				_gameEvents = new List<GameEvent>(stats.GameEvents);
				_warnedFootballers = new List<Footballer>(stats.WarnedFootballers);
				_substitutionsRemains = new Scores(stats.SubstitutionsRemains);
			}
			else
			{
				_gameEvents = new List<GameEvent>();
				_warnedFootballers = new List<Footballer>();
			}
		}

		public Statistics()
		{
			_gameEvents = new List<GameEvent>();
			_warnedFootballers = new List<Footballer>();
		}

		public Scores Scores
		{
			get { return _scores; }
			set { _scores = value; }
		} 
		
		public Scores Shots
		{
			get { return _shots; }
			set { _shots = value; }
		}
		
		public Scores ShotsOnGoal
		{
			get { return _shotsOnGoal; }
			set { _shotsOnGoal = value; }
		}
		
		public Scores Corners
		{
			get { return _corners; }
			set { _corners = value; }
		}
		
		public Scores Fouls
		{
			get { return _fouls; }
			set { _fouls = value; }
		}

		public Scores YellowCards
		{
			get { return _yellowCards; }
			set { _yellowCards = value; }
		}
		
		public Scores RedCards
		{
			get { return _redCards; }
			set { _redCards = value; }
		}
		
		public Scores AllPasses
		{
			get { return _allPasses; }
			set { _allPasses = value; }
		}
		
		public Scores AccuratePasses
		{
			get { return _accuratePasses; }
			set { _accuratePasses = value; }
		}

		public Scores BallPossession
		{
			get { return _ballPossession; }
			set { _ballPossession = value; }
		}

		public Scores SubstitutionsRemains
		{
			get { return _substitutionsRemains; }
			set { _substitutionsRemains = value; }
		}

		public List<Footballer> WarnedFootballers
		{
			get { return _warnedFootballers; }
		}

		public List<GameEvent> GameEvents
		{
			get { return _gameEvents; }
		}

		/// <summary>
		/// Adds the ten counters and appends warned footballers without a duplicate check; game
		/// events and substitutions remaining are left unchanged.
		/// </summary>
		internal void addStats(Statistics statistics)
		{
			if (statistics == null)
			{
				return;
			}
			
			_scores.addScores(statistics.Scores);
			_shots.addScores(statistics.Shots);
			_shotsOnGoal.addScores(statistics.ShotsOnGoal);
			_corners.addScores(statistics.Corners);
			_fouls.addScores(statistics.Fouls);
			_ballPossession.addScores(statistics.BallPossession);
			_yellowCards.addScores(statistics.YellowCards);
			_redCards.addScores(statistics.RedCards);
			_allPasses.addScores(statistics.AllPasses);
			_accuratePasses.addScores(statistics.AccuratePasses);
			_warnedFootballers.AddRange(statistics.WarnedFootballers);
		}

		public void clear()
		{
			// Each counter gets a fresh Scores instead of having the existing one changed.
			_scores = new Scores();
			_shots = new Scores();
			_shotsOnGoal = new Scores();
			_corners = new Scores();
			_fouls = new Scores();
			_ballPossession = new Scores();
			_yellowCards = new Scores();
			_redCards = new Scores();
			_allPasses = new Scores();
			_accuratePasses = new Scores();
			// The lists are emptied in place, so anyone holding the list returned by GameEvents or
			// WarnedFootballers now sees it empty.
			_gameEvents.Clear();
			_warnedFootballers.Clear();
		}
	}
}
