/*
 * Delegate type for handlers taking a DispatchData value plus a uint argument named cbData.
 */
namespace FlightSimInterop
{
    internal delegate void DispatchCallback(DispatchData pData, uint cbData);
}
