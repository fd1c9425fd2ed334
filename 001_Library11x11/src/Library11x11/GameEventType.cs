/*
 * Kinds of match events, numbered implicitly from zero in declaration order, so each member's
 * value is its position in the list.
 */
namespace Library11x11 {
    public enum GameEventType {
        PLAY_SOUND,
        START_TIME,
        END_TIME,
        GOAL,
        FOUL,
        SHOT_ON_GOAL,
        CORNER,
        YELLOW_CARD,
        RED_CARD,
        FREEKICK,
        PENALTY,
        SERIUOS_INJURY,
        MINOR_INJURY,
        SUBSTITUTION,
        SUBSTITUTION_IN,
        SUBSTITUTION_OUT,
        BALL_TELEPORTATION,
        PERK,
        WALKOVER,
        PASS,
        CROSS,
        SHOT,
        SHOT_TERRIBLE,
        BALL_HITS_FOOTBALLER,
        BALL_HITS_CROSSBAR,
        BALL_HITS_MESH,
        BALL_HITS_BOARD,
        BALL_HITS_GROUND,
        END_FIRST_EXTRA,
        START_SECOND_EXTRA,
        START_GAME,
        VERY_DANGEROUS_MOMENT,
        DANGEROUS_MOMENT,
        MISSED_GOOD_CHANCE,
        MISSED_CHANCE,
        /// <summary>
        /// START_GENERATION is the last member, with value 35; adding or removing a member above it
        /// shifts the number of every member that follows.
        /// </summary>
        START_GENERATION
    }
}
