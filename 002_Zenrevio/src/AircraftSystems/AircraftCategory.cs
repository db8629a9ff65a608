/*
 * Aircraft category choices; USER is 0, so it is the default value.
 */
namespace AircraftSystems
{
    public enum AircraftCategory
    {
        USER,
        ALL,
        AIRCRAFT,
        HELICOPTER,
        BOAT,
        GROUND
    }
}
