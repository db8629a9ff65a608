/*
 * Declares a pool that rents arrays of at least minimumLength and takes them back.
 */
namespace DictionaryViews
{
    internal interface IArrayPool<T>
    {
        T[] Rent(int minimumLength);
        void Return(T[] array);
    }
}
