using System;

namespace Library11x11
{
    /// <summary>
    /// Stamina and athleticism modifiers of a footballer's skills and running speed. The values
    /// come from the SkillPenalty and SpeedPenalty nodes of the config. Stamina runs from 100
    /// (fresh) down.
    /// </summary>
    internal static class SkillMods
    {
        /// <summary>
        /// Each stamina point below the speed penalty border costs 0.6% of speed, down to 70%.
        /// </summary>
        private const float SPEED_LOSS_PER_STAMINA = 0.006f;
        private const float MIN_STAMINA_SPEED_MOD = 0.7f;
        /// <summary>
        /// Athleticism 50 runs at the configured speed; each point more or less changes it by
        /// 0.4%, so 0 gives 0.8 and 100 gives 1.2.
        /// </summary>
        private const float AVERAGE_ATHLETICISM = 50;
        private const float SPEED_GAIN_PER_ATHLETICISM = 0.004f;

        private static int _greenPenalty;
        private static int _yellowPenalty;
        private static int _redPenalty;
        private static float _greenZoneBorder;
        private static float _redZoneBorder;
        private static float _speedPenaltyStamina;

        /// <summary>
        /// Skill points lost in the green, yellow and red stamina zones.
        /// </summary>
        public static void init(int greenPenalty, int yellowPenalty, int redPenalty)
        {
            _greenPenalty = greenPenalty;
            _yellowPenalty = yellowPenalty;
            _redPenalty = redPenalty;
        }

        /// <summary>
        /// Stamina from greenZoneBorder up is green, below redZoneBorder red, yellow in between.
        /// </summary>
        public static void setZoneBorders(float greenZoneBorder, float redZoneBorder)
        {
            _greenZoneBorder = greenZoneBorder;
            _redZoneBorder = redZoneBorder;
        }

        /// <summary>
        /// The stamina below which a footballer runs slower.
        /// </summary>
        public static void setSpeedPenalty(float speedPenaltyStamina)
        {
            _speedPenaltyStamina = speedPenaltyStamina;
        }

        public static float getSkillReduceByCurrentStamina(float stamina)
        {
            if (stamina >= _greenZoneBorder)
                return _greenPenalty;
            if (stamina >= _redZoneBorder)
                return _yellowPenalty;
            return _redPenalty;
        }

        /// <summary>
        /// 1 from the speed penalty border up, then falling linearly with stamina. The minutes on
        /// the field do not change it: the running done is already in the stamina.
        /// </summary>
        public static float getSpeedModByCurrentStamina(float stamina, int timeOnFieldMinutes)
        {
            if (stamina >= _speedPenaltyStamina)
                return 1;
            return Math.Max(MIN_STAMINA_SPEED_MOD, 1 - (_speedPenaltyStamina - stamina) * SPEED_LOSS_PER_STAMINA);
        }

        public static float getSpeedModByCurrentPhysicalSkill(float athleticism)
        {
            return 1 + (athleticism - AVERAGE_ATHLETICISM) * SPEED_GAIN_PER_ATHLETICISM;
        }
    }
}
