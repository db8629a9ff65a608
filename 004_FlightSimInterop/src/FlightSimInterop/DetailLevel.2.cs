/*
 * Public two-level choice in which Simple is zero and so the default value.
 */
namespace FlightSimInterop
{
    public enum DetailLevel
    {
        Simple,
        Full
    }
}
