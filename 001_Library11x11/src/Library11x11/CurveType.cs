namespace Library11x11
{
    public enum CurveType
    {
        /// <summary>
        /// DIRECT is 0, so an unset CurveType is a straight kick.
        /// </summary>
        DIRECT,
        LEFT,
        RIGHT
    }
}
