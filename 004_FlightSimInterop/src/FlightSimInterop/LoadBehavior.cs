/*
 * Ignore or Load, where Ignore is zero and therefore the default.
 */
namespace FlightSimInterop
{
    public enum LoadBehavior
    {
        Ignore,
        Load
    }
}
