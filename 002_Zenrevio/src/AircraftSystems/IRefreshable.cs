/*
 * Single-method contract for objects that can be told to refresh.
 */
namespace AircraftSystems
{
    internal interface IRefreshable
    {
        void Refresh();
    }
}
