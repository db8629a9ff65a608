/*
 * Element types use negative codes from -1 to -6, leaving INVALID at 0, the default value.
 */
namespace AircraftSystems
{
    public enum ElementKind
    {
        INVALID,
        INT8 = -1,
        INT16 = -2,
        INT32 = -3,
        INT64 = -4,
        FLOAT32 = -5,
        FLOAT64 = -6
    }
}
