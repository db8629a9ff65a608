/*
 * Four check kinds with explicit values 0 to 3; they are not bit flags.
 */
namespace AircraftSystems
{
    internal enum NullCheckKind : int
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }
}
