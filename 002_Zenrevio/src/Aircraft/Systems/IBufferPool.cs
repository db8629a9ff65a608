/*
 * Contract for renting arrays of a minimum length and returning them.
 */
namespace Aircraft_Systems
{
    internal interface IBufferPool<T>
    {
        T[] Rent(int minimumLength);
        void Return(T[] buffer);
    }
}
