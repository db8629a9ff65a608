/*
 * Yields a struct value source T1 over T0; T0 is covariant.
 */
namespace AircraftSystems
{
    internal interface IValueProvider<out T0, T1>
        where T1 : struct, IValueSource<T0>
    {
        T1 GetValue();
    }
}
