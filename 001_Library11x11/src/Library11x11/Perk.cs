/*
 * Player perks, numbered implicitly from 0 (PENALTIST) to 12 (HEADER), so moving a member changes
 * the value of every member after it.
 */
namespace Library11x11
{
    public enum Perk
    {
        PENALTIST,
        CORNER_MASTER,
        FREEKICK_MASTER,
        TERRIBLE_SHOT,
        PLAYMAKER,
        DRIBBLE_MASTER,
        INTERCEPTOR_MASTER,
        TACKLING_MASTER,
        GK_ONE_ON_ONE_MASTER,
        GK_PENALTY_MASTER,
        GK_CORNER_MASTER,
        GK_FREEKICK_MASTER,
        HEADER
    }
}
