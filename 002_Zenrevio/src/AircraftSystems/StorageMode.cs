/*
 * Numbers three storage modes, and Store, as zero, is the default value.
 */
namespace AircraftSystems
{
    enum StorageMode
    {
        Store = 0,
        Fast = 1,
        Slow = 2,
    }
}
