/*
 * Five decision kinds, numbered from 0 for SHOT to 4 for CROSS.
 */
namespace Library11x11
{
    public enum DecisionType
    {
        SHOT,
        DRIBBLING,
        PASS,
        KNOCK_BALL_AWAY,
        CROSS
    }
}
