namespace ZenreVio
{
    /// <summary>
    /// Indexes into the FMS mode arrays: NAV1 and NAV2 into flightModes (the lateral and the
    /// vertical mode), ATActive into flightModeBool (the autothrottle engaged, which the throttle
    /// levers also check at index 11).
    /// </summary>
    internal enum FlightModeEnum
    {
        NAV1 = 0,
        NAV2 = 2,
        ATActive = 11
    }
}
