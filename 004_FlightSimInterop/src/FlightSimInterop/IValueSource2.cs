/*
 * T0 is covariant, and T1 must be a struct that implements IValueProvider<T0>.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal interface IValueSource2<out T0, T1>
        where T1 : struct, IValueProvider<T0>
    {
        T1 ResolveValue();
    }
}
