/*
 * Chooses whether to ignore or to load; Ignore is the zero default.
 */
namespace FlightSimBridge
{
    public enum LoadBehavior
    {
        Ignore,
        Load
    }
}
