#pragma warning disable CS1591

namespace FlightSimInterop
{
    /// <summary>
    /// Deny is -1 and Neutral is 0, so a default value is Neutral rather than Accept.
    /// </summary>
    internal enum FilterDecision
    {
        // Summary:
        //     The event will not be logged
        Deny = -1,
        // Summary:
        //     The event may be logged
        Neutral,
        // Summary:
        //     The event will be logged
        Accept
    }
}
