/*
 * Tackling styles coded 900, 1000 and 1100, following on from the attack-style range.
 */
namespace Library11x11
{
    public enum TacklingStyle
    {
        PRESSING = 900,
        BALANCED = 1000,
        CAREFUL_TACKLING = 1100
    }
}
