/*
 * Clipping kind: none, a rectangle or a path, numbered 0 to 2.
 */
namespace AircraftSystems {
    internal enum ClipShape : int {
        None = 0,
        Rectangle = 1,
        Path = 2,
    }
}
