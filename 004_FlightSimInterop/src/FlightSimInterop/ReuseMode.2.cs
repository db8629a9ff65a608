/*
 * Public reuse choice in which Auto is zero and so the default value.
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
