/*
 * Reads a requested number of T values as an array, or writes an array of them back.
 */
namespace FlightDataBridge;

internal interface IBufferAccess<T>
{
	T[] ReadBuffer(int count);

	void WriteBuffer(T[] values);
}
