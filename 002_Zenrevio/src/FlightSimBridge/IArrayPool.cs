/*
 * Array pool contract: rent by minimum capacity, and hand arrays back.
 */
namespace FlightSimBridge;

internal interface IArrayPool<TValue>
{
  TValue[] Rent(int minCapacity);

  void Return(TValue[] array);
}
