/*
 * Flags for JSON objects and arrays; All (3) equals Objects | Arrays.
 */
namespace AircraftSystems {
    [System.Flags]
    public enum JsonTargets : int {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
    }
}
