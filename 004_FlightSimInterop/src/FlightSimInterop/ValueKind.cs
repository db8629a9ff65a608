/*
 * Four value kinds, with Unknown as 0 and the default.
 */
namespace FlightSimInterop
{
    using System;

    internal enum ValueKind
    {
        Unknown,
        Float64,
        Int32,
        String
    }
}
