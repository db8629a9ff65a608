namespace AlteLin
{
    /// <summary>
    /// Landing types: Full Stop vs. Touch&amp;Go.
    /// </summary>
    enum LandingType
    {
        /// <summary>
        /// Any type.
        /// </summary>
        ANY,

        /// <summary>
        /// Full stop.
        /// </summary>
        FULL_STOP,

        /// <summary>
        /// Touchdown.
        /// </summary>
        TOUCHDOWN
    }
}
