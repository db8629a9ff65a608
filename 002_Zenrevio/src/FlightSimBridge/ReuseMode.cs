/*
 * Picks Auto, Reuse or Replace; Auto is the zero default.
 */
namespace FlightSimBridge
{
    public enum ReuseMode
    {
        Auto,
        Reuse,
        Replace,
    }
}
