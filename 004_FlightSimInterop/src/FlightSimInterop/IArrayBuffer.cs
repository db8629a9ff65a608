/*
 * Allocate takes an int and returns an array, and Release takes an array back.
 */
namespace FlightSimInterop;

internal interface IArrayBuffer<T0>
{
	T0[] Allocate(int p0);

	void Release(T0[] p0);
}
