/*
 * Single member that holds the number 8 as an enum constant.
 */
namespace FlightSimInterop
{
    internal enum ProtocolVersion2
    {
        version = 8
    }
}
