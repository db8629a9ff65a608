/*
 * Pairs an IsReady query with a ResetState call, both without arguments.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal interface IReadinessCheck
    {
        bool IsReady();

        void ResetState();
    }
}
