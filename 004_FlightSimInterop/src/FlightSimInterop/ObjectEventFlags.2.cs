using System;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169

    /// <summary>
    /// Flags describing device events
    /// </summary>
    [Flags]
    internal enum ObjectEventFlags
    {
        /// <summary>
        /// Device created
        /// </summary>
        CREATE = 1,

        /// <summary>
        /// Device destroyed
        /// </summary>
        DESTROY = 2,

        /// <summary>
        /// Simulation update
        /// </summary>
        SIMULATE = 4,

        /// <summary>
        /// Location of device changed
        /// </summary>
        LOCATION_CHANGED = 8,

        /// <summary>
        /// Device event
        /// </summary>
        EVENT = 16,
    }
#pragma warning restore 169

#pragma warning restore 649

}
