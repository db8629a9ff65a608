/*
 * Delegate that returns a Stream for a given entry name.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System.IO;

    internal delegate Stream StreamOpener(string entryName);
}
