/*
 * Pool contract that pairs Allocate, for a requested length, with Release of an array.
 */
namespace Annotations
{
	internal interface IArrayPool<T>
	{
		T[] Allocate(int length);

		void Release(T[] array);
	}
}
