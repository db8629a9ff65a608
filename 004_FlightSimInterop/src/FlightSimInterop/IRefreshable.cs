/*
 * Public contract with a single argument-free Refresh method.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    public interface IRefreshable
    {
        void Refresh();
    }
}
