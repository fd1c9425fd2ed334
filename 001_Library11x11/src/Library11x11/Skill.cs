/*
 * Player skills numbered implicitly from 0 (SHOOTING) to 8 (POSITIONING), in declaration order.
 */
namespace Library11x11
{
    public enum Skill
    {
        SHOOTING,
        PASSING,
        TECHNICAL,
        TACKLING,
        ATHLETICISM,
        ONE_ON_ONE,
        REACTION,
        GK_TECHNICAL,
        POSITIONING
    }
}
