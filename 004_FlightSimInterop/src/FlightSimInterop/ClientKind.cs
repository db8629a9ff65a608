/*
 * Three client kinds, with Unknown as 0 and therefore the default.
 */
namespace FlightSimInterop
{
    using System;

    internal enum ClientKind
    {
        Unknown,
        Object,
        Client
    }
}
