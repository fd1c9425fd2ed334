namespace Library11x11
{
    public enum RunningType
    {
        /// <summary>
        /// Exactly the six speeds loaded from the RunningSpeed node of the config.
        /// </summary>
        ON_FOOT,
        JOGGING,
        WITH_BALL,
        AVERAGE,
        REFEREE_SPEED,
        MAX_SPEED
    }
}
