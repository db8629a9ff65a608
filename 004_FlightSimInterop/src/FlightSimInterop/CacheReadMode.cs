/*
 * Public choice among default, read-ahead and ignored cache reading, numbered 0 to 2.
 */
namespace FlightSimInterop
{
    public enum CacheReadMode
    {
        Default = 0,
        ReadAhead = 1,
        Ignore = 2,
    }
}
