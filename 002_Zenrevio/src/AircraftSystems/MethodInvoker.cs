/*
 * Delegate that acts on a T0 target with variable arguments and returns a T1.
 */
namespace AircraftSystems
{
    internal delegate T1 MethodInvoker<T0, T1>(T0 target, params object[] args);
}
