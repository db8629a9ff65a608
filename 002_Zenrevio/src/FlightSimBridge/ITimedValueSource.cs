/*
 * Returns the ConvertedValue entry for a given point in time.
 */
using System;

namespace FlightSimBridge
{
    interface ITimedValueSource
    {
        ConvertedValue GetEntryAt(DateTime time);
    }
}
