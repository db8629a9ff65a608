/*
 * Numbers sync levels in order, from None at zero through Finish at four.
 */
namespace AircraftSystems
{
    enum SyncMode
    {
        None = 0x0,
        Partial = 0x1,
        Sync = 0x2,
        Full = 0x3,
        Finish = 0x4
    }
}
