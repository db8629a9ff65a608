/*
 * Contract with a single parameterless Start method.
 */
namespace AircraftSystems
{
    public interface IStartable
    {
        void Start();
    }
}
