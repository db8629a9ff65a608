/*
 * Two start states; INIT_PARKED is zero and so the default value.
 */
namespace AircraftSystems
{
    internal enum InitialState
    {
        INIT_PARKED,
        INIT_ENROUTE
    }
}
