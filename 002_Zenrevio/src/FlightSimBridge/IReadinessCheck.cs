/*
 * Reports through one boolean call whether the implementer is ready.
 */
namespace FlightSimBridge
{
    internal interface IReadinessCheck
    {
        bool IsReady();
    }
}
