/*
 * Selection enum whose only member, RANDOM, is 0.
 */
namespace AircraftSystems
{
    public enum SelectionMode
    {
        RANDOM
    }
}
