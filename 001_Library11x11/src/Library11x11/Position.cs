namespace Library11x11
{
    /// <summary>
    /// Builds and splits the compound Positions values (see Positions.cs for the bit layout).
    /// </summary>
    internal static class Position
    {
        private const int NUMBER_SHIFT = 16;
        private const int COUNT_SHIFT = 20;

        public static Positions GetPrimaryPosition(Positions position)
        {
            return position & Positions.POSITION_MASK;
        }

        /// <summary>
        /// The number-th of count players on one primary position, e.g. Generate(CD, 1, 2) is CD_1_2.
        /// </summary>
        public static Positions Generate(Positions primary, int number, int count)
        {
            return primary | (Positions)(number << NUMBER_SHIFT) | (Positions)(count << COUNT_SHIFT);
        }
    }
}
