/*
 * Parameterless callback that returns true or false for a condition test.
 */
namespace AircraftSystems {
    internal delegate bool ConditionCheck();
}
