/*
 * Records a game event of type PERK, naming which footballer's perk came into play. Both values
 * are set once in the constructor and only read afterwards, as neither has a setter.
 */
using System;

namespace Library11x11
{
    /// <summary>
    /// A footballer's perk came into play.
    /// </summary>
    [Serializable]
    public class PerkEvent : AbstractGameEvent
    {
        private Footballer _footballer;
        private Perk _perk;

        public PerkEvent(Footballer footballer, Perk perk) : base(GameEventType.PERK)
        {
            _footballer = footballer;
            _perk = perk;
        }

        public Footballer Footballer
        {
            get { return _footballer; }
        }

        public Perk Perk
        {
            get { return _perk; }
        }
    }
}
