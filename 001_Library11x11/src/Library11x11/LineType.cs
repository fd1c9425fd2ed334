namespace Library11x11
{
    public enum LineType
    {
        /// <summary>
        /// Implicit values 0-4 from the back line forwards; the value is the line index.
        /// </summary>
        DEFENDERS,
        DEFENDING_MIDFIELDERS,
        MIDFIELDERS,
        ATTACKING_MIDFIELDERS,
        FORWARDS
    }
}
