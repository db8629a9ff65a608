/*
 * Auto and Pipe both equal 1 and cannot be told apart at runtime; IPv4 follows Pipe as 2.
 */
namespace FlightSimInterop
{
    internal enum ConnectionProtocol
    {
        Auto = 1,
        Pipe = 1,
        IPv4,
        IPv6 = 23
    }
}
