namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Formula 1 weather for the current race
    /// </summary>
    public enum Formula1Weather
    {
        /// <summary>
        /// Default value, unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Sunny weather (clear skies or without any precipitation)
        /// </summary>
        Sunny = 1,

        /// <summary>
        /// Overcast (clouds coveres the entire sky)
        /// </summary>
        Overcast = 4,

        /// <summary>
        /// It is raining, some sessions the F1 cars still can race
        /// </summary>
        LightRain = 3,

        /// <summary>
        /// All the time it is raining and the riders must use the wet tires
        /// </summary>
        HeavyRain = 2
    }
}
