/*
 * Thermal view choices; NONE is 0, the default value.
 */
namespace AircraftSystems
{
    internal enum ThermalViewMode
    {
        NONE,
        IR,
        IR_BLACK_HOT,
        GDATA
    }
}
