/*
 * Declares a callback that receives a RawBuffer and a uint byte count.
 */
namespace FlightSimInterop
{
    internal delegate void DataCallback(RawBuffer pData, uint cbData);
}
