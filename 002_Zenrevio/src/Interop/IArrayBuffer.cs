/*
 * Reads a counted batch of T values and writes an array of them.
 */
namespace Interop
{
	internal interface IArrayBuffer<T>
	{
		T[] ReadArray(int count);

		void WriteArray(T[] values);
	}
}
