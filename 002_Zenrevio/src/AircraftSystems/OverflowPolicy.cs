/*
 * Choices for a full buffer: wait, or drop the newest item, the oldest item or the write.
 */
namespace AircraftSystems
{
    internal enum OverflowPolicy
    {
        Wait,
        DropNewest,
        DropOldest,
        DropWrite
    }
}
