/*
 * Public detail level in which Simple is 0 and the default.
 */
namespace FlightSimInterop
{
    public enum ReportDetail
    {
        Simple,
        Full
    }
}
