/*
 * Pool contract: rent an array of at least a given length, then return it.
 */
namespace AircraftSystems {
    internal interface IBufferPool<T> {
        T[] Rent(int minimumLength);
        void Return(T[] array);
    }
}
