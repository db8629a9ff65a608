/*
 * Reports readiness as a boolean plus a status description string.
 */
namespace FlightSimInterop
{
    internal interface IHealthCheck
    {
        bool IsReady();
        string DescribeStatus();
    }
}
