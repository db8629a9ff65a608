/*
 * Creates a T1 struct cursor over T0; T0 is covariant because it is only produced.
 */
namespace FlightSimBridge
{
    internal interface IStructFactory<out T0, T1> where T1 : struct, ICursor<T0>
    {
        T1 Create();
    }
}
