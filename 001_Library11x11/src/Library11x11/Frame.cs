using System;
using System.Collections.Generic;

namespace Library11x11
{
    /// <summary>
    /// The state of the match after one generation step.
    /// </summary>
    [Serializable]
    public class Frame
    {
        private Dictionary<Footballer, Coords> _footballersCoords;
        private List<AbstractGameEvent> _gameEvents;

        public Coords3d ballCoords;
        public Coords3d ballSpin;
        public Coords refereeCoords;
        public Scores scores;
        /// <summary>
        /// Seconds since the start of the period.
        /// </summary>
        public int currentGameSeconds;

        public Frame()
        {
            _footballersCoords = new Dictionary<Footballer, Coords>();
            _gameEvents = new List<AbstractGameEvent>();
            scores = new Scores();
        }

        /// <summary>
        /// Copies every frame field; the coordinates dictionary, the event list and the scores are
        /// shared with the source, not copied.
        /// </summary>
        public Frame(Frame source)
        {
            _footballersCoords = source._footballersCoords;
            _gameEvents = source._gameEvents;
            FootballerWithBall = source.FootballerWithBall;
            ballCoords = source.ballCoords;
            ballSpin = source.ballSpin;
            refereeCoords = source.refereeCoords;
            scores = source.scores;
            currentGameSeconds = source.currentGameSeconds;
        }

        public Dictionary<Footballer, Coords> FootballersCoords
        {
            get { return _footballersCoords; }
        }

        /// <summary>
        /// Null when no footballer owns the ball.
        /// </summary>
        public Footballer FootballerWithBall { get; set; }

        public List<AbstractGameEvent> GameEvents
        {
            get { return _gameEvents; }
        }

        public bool IsDebug
        {
            get { return this is DebugFrame; }
        }
    }
}
