/*
 * Write mode choice Store, Fast or Slow, numbered 0 to 2.
 */
namespace AircraftSystems {
    internal enum WriteMode2 : int {
        Store = 0,
        Fast = 1,
        Slow = 2,
    }
}
