using System;
using System.Collections.Generic;

namespace Library11x11
{
    /// <summary>
    /// A player of an order. Skills are held in Skill enum order from SHOOTING: an outfield player
    /// holds the five outfield skills up to ATHLETICISM, a goalkeeper holds all nine. Equality is
    /// by reference, as both teams use the same shirt numbers.
    /// </summary>
    [Serializable]
    public class Footballer
    {
        private const int OUTFIELD_SKILLS_COUNT = (int)Skill.ATHLETICISM + 1;
        private const int GOALKEEPER_SKILLS_COUNT = (int)Skill.POSITIONING + 1;
        /// <summary>
        /// The same off-position loss that getCurrentSkill applies on the field.
        /// </summary>
        private const int OFF_POSITION_PENALTY = 3;

        private int _number;
        private Positions _position;
        private Positions _combinationPosition;
        private int[] _skills;
        private List<Perk> _perks;

        /// <summary>
        /// skills is indexed by Skill. Values past the skills this player holds are ignored, and
        /// missing ones are 0. The player starts on his own position.
        /// </summary>
        public Footballer(int number, Positions position, Positions combinationPosition, int stamina,
                          int[] skills, List<Perk> perks)
        {
            _number = number;
            _position = position;
            _combinationPosition = combinationPosition;
            Stamina = stamina;
            CurrentPositionOnField = position;

            _skills = new int[position == Positions.GK ? GOALKEEPER_SKILLS_COUNT : OUTFIELD_SKILLS_COUNT];
            Array.Copy(skills, _skills, Math.Min(skills.Length, _skills.Length));
            _perks = new List<Perk>(perks);
        }

        public Footballer(Footballer source)
        {
            _number = source._number;
            _position = source._position;
            _combinationPosition = source._combinationPosition;
            _skills = (int[])source._skills.Clone();
            _perks = new List<Perk>(source._perks);
            Stamina = source.Stamina;
            CurrentPositionOnField = source.CurrentPositionOnField;
            TeamType = source.TeamType;
        }

        public int Number
        {
            get { return _number; }
        }

        /// <summary>
        /// The natural primary position.
        /// </summary>
        public Positions Position
        {
            get { return _position; }
        }

        /// <summary>
        /// A second natural position, played without the off-position penalty.
        /// </summary>
        public Positions CombinationPosition
        {
            get { return _combinationPosition; }
        }

        /// <summary>
        /// The position actually played; it may carry ordinal and count bits, such as CD_1_2.
        /// </summary>
        public Positions CurrentPositionOnField { get; set; }

        /// <summary>
        /// 0 to 100, where 100 is fresh.
        /// </summary>
        public int Stamina { get; set; }

        public TeamType TeamType { get; set; }

        public List<Perk> Perks
        {
            get { return _perks; }
        }

        public int SummarySkill
        {
            get
            {
                int sum = 0;
                foreach (int value in _skills)
                {
                    sum += value;
                }
                return sum;
            }
        }

        /// <summary>
        /// 0 for a skill this player does not hold.
        /// </summary>
        public int getSkill(Skill skill)
        {
            return (int)skill < _skills.Length ? _skills[(int)skill] : 0;
        }

        public List<Pair<Skill, int>> getSkillsList()
        {
            List<Pair<Skill, int>> result = new List<Pair<Skill, int>>(_skills.Length);
            for (int i = 0; i < _skills.Length; i++)
            {
                result.Add(new Pair<Skill, int>((Skill)i, _skills[i]));
            }
            return result;
        }

        /// <summary>
        /// The mean of the skills above 0, like the team averages, so a keeper's unset outfield
        /// skills do not lower it. 0 when no skill is set.
        /// </summary>
        public float getAverageSkill()
        {
            int sum = 0;
            int count = 0;
            foreach (int value in _skills)
            {
                if (value == 0)
                    continue;
                sum += value;
                count++;
            }
            return count == 0 ? 0 : (float)sum / count;
        }

        /// <summary>
        /// The rounded average skill, less 3 away from both natural positions.
        /// </summary>
        public int getPowerOnPosition(Positions position)
        {
            Positions primary = Library11x11.Position.GetPrimaryPosition(position);
            int power = (int)Math.Round(getAverageSkill());
            if (primary != _position && primary != _combinationPosition)
            {
                power -= OFF_POSITION_PENALTY;
            }
            return power;
        }
    }
}
