/*
 * Side in a match: HOME is 0 and so is the default value, GUEST is 1.
 */
namespace Library11x11
{
    public enum TeamType
    {
        HOME,
        GUEST
    }
}
