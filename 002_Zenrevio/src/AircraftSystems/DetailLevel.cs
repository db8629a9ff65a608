/*
 * Two detail levels; Simple is zero, so an unset value means Simple.
 */
namespace AircraftSystems
{
    public enum DetailLevel
    {
        Simple,
        Full
    }
}
