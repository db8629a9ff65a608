/*
 * Auto and Pipe share the value 1, so they can't be told apart once stored.
 */
namespace FlightSimInterop
{
    internal enum IpVersionPreference
    {
        Auto = 1,
        Pipe = 1,
        IPv4 = 2,
        IPv6 = 23
    }
}
