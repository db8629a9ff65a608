/*
 * Public two-level switch; the default value 0 selects Simple.
 */
namespace FlightSimInterop
{
    public enum DetailLevel
    {
        Simple = 0,
        Full = 1
    }
}
