/*
 * Declares a start and stop pair for controlling a component's lifecycle.
 */
namespace AircraftSystems
{
    public interface ILifecycle
    {
        void Start();

        void Stop();
    }
}
