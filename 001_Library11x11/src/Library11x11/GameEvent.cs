using System;

namespace Library11x11
{
    /// <summary>
    /// A match event for the statistics. Minute is the match minute; the fields a form does not
    /// take stay empty.
    /// </summary>
    [Serializable]
    public class GameEvent : AbstractGameEvent
    {
        private int _minute;
        private bool _isTimeCompensated;
        private TeamType _teamType;
        private Footballer _footballer;
        private Footballer _secondFootballer;
        private int _homeScore;
        private int _guestScore;

        public GameEvent(GameEventType eventType) : base(eventType)
        {
        }

        public GameEvent(GameEventType eventType, int minute) : base(eventType)
        {
            _minute = minute;
        }

        public GameEvent(GameEventType eventType, byte minute, TeamType teamType) : base(eventType)
        {
            _minute = minute;
            _teamType = teamType;
        }

        public GameEvent(GameEventType eventType, byte minute, bool isTimeCompensated, TeamType teamType,
                         Footballer footballer, Footballer secondFootballer)
            : this(eventType, minute, isTimeCompensated, teamType, footballer, secondFootballer, 0, 0)
        {
        }

        /// <summary>
        /// footballer is the main actor (scorer, carded, injured or substituted-off player);
        /// secondFootballer the other one (assistant or substitute coming on).
        /// </summary>
        public GameEvent(GameEventType eventType, byte minute, bool isTimeCompensated, TeamType teamType,
                         Footballer footballer, Footballer secondFootballer, int homeScore, int guestScore)
            : base(eventType)
        {
            _minute = minute;
            _isTimeCompensated = isTimeCompensated;
            _teamType = teamType;
            _footballer = footballer;
            _secondFootballer = secondFootballer;
            _homeScore = homeScore;
            _guestScore = guestScore;
        }

        public int Minute
        {
            get { return _minute; }
        }

        /// <summary>
        /// True when the event happened in added time.
        /// </summary>
        public bool IsTimeCompensated
        {
            get { return _isTimeCompensated; }
        }

        public TeamType TeamType
        {
            get { return _teamType; }
        }

        public Footballer Footballer
        {
            get { return _footballer; }
        }

        public Footballer SecondFootballer
        {
            get { return _secondFootballer; }
        }

        /// <summary>
        /// The score carried by a goal event; 0 for other events.
        /// </summary>
        public int HomeScore
        {
            get { return _homeScore; }
        }

        public int GuestScore
        {
            get { return _guestScore; }
        }
    }
}
