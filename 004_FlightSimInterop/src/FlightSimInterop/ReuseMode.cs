/*
 * Reuse modes where Auto, value 0, is the default.
 */
namespace FlightSimInterop
{
    public enum ReuseMode
    {
        Auto,
        Reuse,
        Replace
    }
}
