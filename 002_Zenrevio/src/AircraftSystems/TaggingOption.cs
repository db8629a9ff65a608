/*
 * Flags enum where DEFAULT sets no bits and TAGGED is bit 0.
 */
namespace AircraftSystems {
    [System.Flags]
    public enum TaggingOption : int {
        DEFAULT = 0,
        TAGGED = 1,
    }
}
