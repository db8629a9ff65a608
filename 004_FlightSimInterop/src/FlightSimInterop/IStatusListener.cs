/*
 * Declares a listener that receives a DeviceStatus through its Apply method.
 */
namespace FlightSimInterop
{
    internal interface IStatusListener
    {
        void Apply(DeviceStatus status);
    }
}
