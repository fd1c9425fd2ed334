/*
 * Match periods in order, from FIRST_TIME (0) to PENALTY_SHOOTOUT (3).
 */
namespace Library11x11
{
    public enum TimeNumber
    {
        FIRST_TIME,
        SECOND_TIME,
        EXTRA_TIME,
        PENALTY_SHOOTOUT
    }
}
