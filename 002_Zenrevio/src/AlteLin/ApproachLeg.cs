namespace AlteLin
{
    /// <summary>
    /// Defines internal states of a pattern circuit.
    /// </summary>
    enum ApproachLeg
    {
        /// <summary>
        /// The aircraft is on the downwind leg.
        /// </summary>
        DOWNWIND,

        /// <summary>
        /// The aircraft is on a standard base leg.
        /// </summary>
        BASE,

        /// <summary>
        /// The aircraft is going for a straight-in approach.
        /// </summary>
        STRAIGHT_IN
    }
}
