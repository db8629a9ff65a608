namespace Aircraft_Systems
{
    /// <summary>
    /// Enum that defines the current clearance state - whether it is cleared for takeoff/landing, needs to holdshort,
    /// needs to hold and taxi, cleared to cross the runway, or out of area.
    /// </summary>
    enum ClearanceState
    {
        /// <summary>
        /// NONE is zero, the default for an uninitialised field.
        /// </summary>
        NONE = 0,
        HOLDSHORT = 1,
        TAXI_AND_HOLD = 2,

        /// <summary>
        /// Cleared for approach, landing, takeoff, or cross runway.
        /// </summary>
        CLEARED = 3,
        /// <summary>
        /// Comparisons by number would place OUT_OF_AREA above CLEARED, so compare by name rather
        /// than order.
        /// </summary>
        OUT_OF_AREA = 4,
    }
}
