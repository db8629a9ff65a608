/*
 * Describes a call on a target of type T0 with any number of untyped arguments, returning T1.
 */
namespace AircraftSystems
{
    delegate T1 DynamicInvoker<T0, T1>(T0 target, params object[] args);
}
