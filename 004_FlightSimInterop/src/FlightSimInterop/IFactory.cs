/*
 * Returns a cursor of struct type T1 over T0, and the struct constraint lets callers hold it
 * unboxed.
 */
namespace FlightSimInterop
{
	internal interface IFactory<out T0, T1> where T1 : struct, ICursor<T0>
	{
		T1 CreateEnumerator();
	}
}
