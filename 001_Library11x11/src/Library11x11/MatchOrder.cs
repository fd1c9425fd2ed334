/*
 * Pairs the home and guest orders with a seeded Random so a match can be replayed from its seed.
 * The constructor stamps each order's team type onto its starting footballers and substitutes. It
 * then draws two coin flips: the first picks the left side and the second picks the team that
 * begins the match.
 */
using System;
using System.Collections.Generic;

namespace Library11x11
{
	[Serializable]
	public class MatchOrder
	{
		private Order _orderHome;
		private Order _orderGuest;
		private Random _random;
		private MatchType _matchType;
		private int _seed;
		private int _generatorVersion;
		
		public MatchOrder(Order orderHome, Order orderGuest, int seed, MatchType matchType = MatchType.PLAYOFF)
		{
			_orderHome = orderHome;
			_orderGuest = orderGuest;
			_random = new Random(seed);
			_seed = seed;
			_matchType = matchType;
			
			setTeamTypeToFootballers(_orderHome.FirstTeam, _orderHome.TeamType);
			setTeamTypeToFootballers(_orderHome.Substitutes, _orderHome.TeamType);
			
			setTeamTypeToFootballers(_orderGuest.FirstTeam, _orderGuest.TeamType);
			setTeamTypeToFootballers(_orderGuest.Substitutes, _orderGuest.TeamType);

			// Next(2) yields 0 or 1, and 1 picks HOME; this draw must stay before the next one,
			// because swapping them changes which result a given seed produces.
			bool randomResult = _random.Next(2) > 0;
			LeftTeam = (randomResult ? TeamType.HOME : TeamType.GUEST);

			randomResult = _random.Next(2) > 0;
			TeamBeginsMatch = (randomResult ? TeamType.HOME : TeamType.GUEST);
		}
		
		private void setTeamTypeToFootballers(List<Footballer> team, TeamType teamType)
		{
			foreach (Footballer footballer in team)
			{
				footballer.TeamType = teamType;
			}
		}
		
		public Order OrderHome
		{
			get { return _orderHome; }
			set { _orderHome = value; }
		}
		
		public Order OrderGuest
		{
			get { return _orderGuest; }
			set { _orderGuest = value; }
		}
		
		public Random Random
		{
			get { return _random; }
		}
		
		public int Seed
		{
			get { return _seed; }
			// A new seed restarts the random sequence but does not redraw LeftTeam or
			// TeamBeginsMatch.
			set {
				_random = new Random(value);
				_seed = value;
			}
		}
			
		public TeamType LeftTeam
		{
			get;
			set;
		}

		public TeamType TeamBeginsMatch
		{
			get;
			set;
		}

		public MatchType MatchType
		{
			get { return _matchType; }
		}

		public int GeneratorVersion
		{
			get { return _generatorVersion; }
			set { _generatorVersion = value; }
		}
	}
}
