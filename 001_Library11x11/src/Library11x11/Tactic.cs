/*
 * Holds a team's tactic as four values fixed at construction: general tactic, attack style,
 * tackling style and an attack level. With no setters, a side changes tactic by assigning a new
 * Tactic to Order.Tactic.
 */
using System;

namespace Library11x11
{
    [Serializable]
    public class Tactic
    {
        private GeneralTactic _generalTactic;
        private AttackStyle _attackStyle;
        private TacklingStyle _tacklingStyle;
        private byte _attack;

        /// <summary>
        /// attack runs from 0 (deepest lines) to 255 (highest lines).
        /// </summary>
        public Tactic(GeneralTactic generalTactic, AttackStyle attackStyle, TacklingStyle tacklingStyle, byte attack)
        {
            _generalTactic = generalTactic;
            _attackStyle = attackStyle;
            _tacklingStyle = tacklingStyle;
            // Being a byte, attack cannot leave 0–255; Order starts it at 128, near the middle.
            _attack = attack;
        }

        public GeneralTactic GeneralTactic
        {
            get { return _generalTactic; }
        }

        public AttackStyle AttackStyle
        {
            get { return _attackStyle; }
        }

        public TacklingStyle TacklingStyle
        {
            get { return _tacklingStyle; }
        }

        public byte Attack
        {
            get { return _attack; }
        }
    }
}
