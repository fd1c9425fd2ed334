/*
 * Kind of match: REGULAR is 0 and so is the default value, PLAYOFF is 1.
 */
namespace Library11x11
{
    public enum MatchType
    {
        REGULAR,
        PLAYOFF
    }
}
