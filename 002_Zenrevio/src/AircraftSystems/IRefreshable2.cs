/*
 * Contract with a single parameterless Refresh method.
 */
namespace AircraftSystems
{
    public interface IRefreshable2
    {
        void Refresh();
    }
}
