/*
 * Never is an alias of Default (both 0); AsNecessary is 1 and Always is 2.
 */
namespace FlightSimBridge
{
    enum IncludeMode
    {
        Default,
        Never = Default,
        AsNecessary,
        Always,
    }
}
