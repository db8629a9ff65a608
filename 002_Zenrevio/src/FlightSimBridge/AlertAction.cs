/*
 * Enumerates alert actions; RANDOM is the only member, with value 0.
 */
namespace FlightSimBridge
{
    public enum AlertAction
    {
        RANDOM
    }
}
