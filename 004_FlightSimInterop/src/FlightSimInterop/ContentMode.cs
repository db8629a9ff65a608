/*
 * Public two-value choice in which Include is 0 and the default.
 */
namespace FlightSimInterop
{
    public enum ContentMode
    {
        Include,
        Ignore
    }
}
