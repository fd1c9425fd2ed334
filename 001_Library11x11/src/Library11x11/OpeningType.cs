namespace Library11x11
{
    public enum OpeningType
    {
        /// <summary>
        /// Ordered PASSIVE &lt; NORMAL &lt; ACTIVE; PASSIVE is 0, so an unset limit is the most
        /// restrictive.
        /// </summary>
        PASSIVE,
        NORMAL,
        ACTIVE
    }
}
