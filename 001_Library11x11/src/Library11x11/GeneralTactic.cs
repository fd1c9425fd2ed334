/*
 * Overall tactic levels from most attacking (100) to most defensive (500), in steps of 100.
 */
namespace Library11x11
{
    public enum GeneralTactic
    {
        SUPER_ATTACK = 100,
        ATTACK = 200,
        BALANCED = 300,
        DEFEND = 400,
        SUPER_DEFEND = 500
    }
}
