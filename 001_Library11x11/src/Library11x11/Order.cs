using System;
using System.Collections.Generic;

namespace Library11x11
{
    /// <summary>
    /// One side's line-up. All lists start empty; the tactic starts balanced in every respect.
    /// </summary>
    [Serializable]
    public class Order
    {
        private TeamType _teamType;
        private List<Footballer> _firstTeam = new List<Footballer>();
        private List<Footballer> _substitutes = new List<Footballer>();
        private List<Footballer> _cornerList = new List<Footballer>();
        private List<Footballer> _freeKickList = new List<Footballer>();
        private List<Footballer> _penaltyList = new List<Footballer>();
        private List<Pair<Footballer, Footballer>> _substitutionsInHalfTime = new List<Pair<Footballer, Footballer>>();

        public Order(TeamType teamType)
        {
            _teamType = teamType;
            Tactic = new Tactic(GeneralTactic.BALANCED, AttackStyle.BALANCED, TacklingStyle.BALANCED, 128);
        }

        public TeamType TeamType
        {
            get { return _teamType; }
        }

        public Tactic Tactic { get; set; }

        public List<Footballer> FirstTeam
        {
            get { return _firstTeam; }
        }

        public List<Footballer> Substitutes
        {
            get { return _substitutes; }
        }

        /// <summary>
        /// Role lists are in order of preference; the first is the main taker.
        /// </summary>
        public List<Footballer> CornerList
        {
            get { return _cornerList; }
        }

        public List<Footballer> FreeKickList
        {
            get { return _freeKickList; }
        }

        public List<Footballer> PenaltyList
        {
            get { return _penaltyList; }
        }

        /// <summary>
        /// First goes off, Second comes on.
        /// </summary>
        public List<Pair<Footballer, Footballer>> SubstitutionsInHalfTime
        {
            get { return _substitutionsInHalfTime; }
        }

        /// <summary>
        /// The sum of the first team's power at their current positions.
        /// </summary>
        public int FirstTeamLevel
        {
            get
            {
                int level = 0;
                foreach (Footballer footballer in _firstTeam)
                {
                    level += footballer.getPowerOnPosition(footballer.CurrentPositionOnField);
                }
                return level;
            }
        }
    }
}
