/*
 * Connection kinds with explicit values 0 to 2; GENERIC_V2 is the default.
 */
namespace FlightSimInterop
{
    internal enum ConnectionKind
    {
        GENERIC_V2 = 0,
        AWS = 1,
        RDOnly = 2
    }
}
