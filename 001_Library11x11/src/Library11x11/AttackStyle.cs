/*
 * Attack styles, coded 600, 700 and 800 so no other tactic enum shares a value.
 */
namespace Library11x11
{
    public enum AttackStyle
    {
        BALL_CONTROL = 600,
        BALANCED = 700,
        FAST_ATTACKS = 800
    }
}
