namespace Library11x11
{
    /// <summary>
    /// Length and start minute of each match period.
    /// </summary>
    internal static class TimeType
    {
        /// <summary>
        /// EXTRA_TIME counts both extra halves, 30 minutes. The shootout has no playing time.
        /// </summary>
        public static int getTimeDurationInMinutes(TimeNumber timeNumber)
        {
            switch (timeNumber)
            {
                case TimeNumber.FIRST_TIME:
                case TimeNumber.SECOND_TIME:
                    return 45;
                case TimeNumber.EXTRA_TIME:
                    return 30;
                default:
                    return 0;
            }
        }

        public static int getBeginMinute(TimeNumber timeNumber)
        {
            switch (timeNumber)
            {
                case TimeNumber.FIRST_TIME:
                    return 0;
                case TimeNumber.SECOND_TIME:
                    return 45;
                case TimeNumber.EXTRA_TIME:
                    return 90;
                default:
                    return 120;
            }
        }
    }
}
