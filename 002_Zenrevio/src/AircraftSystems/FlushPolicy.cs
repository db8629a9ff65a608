/*
 * Flush choice; Default and Never share 0, so they compare equal.
 */
namespace AircraftSystems {
    internal enum FlushPolicy : int {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2,
    }
}
