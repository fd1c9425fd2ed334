/*
 * Keeps two goal counts, home and guest, that callers read, set, step by one or add from another
 * Scores. The copy constructor takes the values, so the new counter changes independently of its
 * source.
 */
using System;

namespace Library11x11
{
    /// <summary>
    /// A home/guest counter. Any team type other than HOME counts for the guest side.
    /// </summary>
    [Serializable]
    public class Scores
    {
        private int _home;
        private int _guest;

        public Scores()
        {
        }

        public Scores(int home, int guest)
        {
            _home = home;
            _guest = guest;
        }

        public Scores(Scores source)
        {
            _home = source.Home;
            _guest = source.Guest;
        }

        public int Home
        {
            get { return _home; }
        }

        public int Guest
        {
            get { return _guest; }
        }

        public int GetScores(TeamType team)
        {
            return team == TeamType.HOME ? _home : _guest;
        }

        public void SetScoresTo(TeamType team, int value)
        {
            if (team == TeamType.HOME)
                _home = value;
            else
                _guest = value;
        }

        public void AddScoreTo(TeamType team)
        {
            // Reads the team's count and writes it back one higher, e.g. HOME at 2 becomes 3.
            SetScoresTo(team, GetScores(team) + 1);
        }

        public void SubtractScoresTo(TeamType team)
        {
            // Nothing holds the count at zero, so a guest score of 0 becomes -1.
            SetScoresTo(team, GetScores(team) - 1);
        }

        internal void addScores(Scores other)
        {
            // Sums side by side, e.g. 1:0 plus 2:2 gives 3:2; 'other' is only read.
            _home += other.Home;
            _guest += other.Guest;
        }
    }
}
