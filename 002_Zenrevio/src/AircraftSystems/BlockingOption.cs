/*
 * Flags enum where DEFAULT sets no bits and BLOCK is bit 0.
 */
namespace AircraftSystems {
    [System.Flags]
    internal enum BlockingOption : int {
        DEFAULT = 0,
        BLOCK = 1,
    }
}
