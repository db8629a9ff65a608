/*
 * Delegate that invokes on a target of type T0 with params object arguments and returns T1.
 */
namespace FlightSimInterop
{
	internal delegate T1 MethodInvoker<T0, T1>(T0 target, params object[] args);
}
