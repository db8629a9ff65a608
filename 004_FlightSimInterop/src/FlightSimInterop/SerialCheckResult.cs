/*
 * Result codes in which Success is 0, Failed is 1 and NotASerial is 2.
 */
namespace FlightSimInterop
{
    internal enum SerialCheckResult
    {
        Success = 0,
        Failed = 1,
        NotASerial = 2
    }
}
