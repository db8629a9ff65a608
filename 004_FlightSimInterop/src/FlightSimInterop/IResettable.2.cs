/*
 * Single-method contract for objects that can be reset.
 */
namespace FlightSimInterop
{
    internal interface IResettable
    {
        void Reset();
    }
}
