/*
 * Two boolean checks, one for validity and one for readiness.
 */
namespace AircraftSystems
{
    public interface IStateValidator
    {
        bool IsValid();
        bool IsReady();
    }
}
