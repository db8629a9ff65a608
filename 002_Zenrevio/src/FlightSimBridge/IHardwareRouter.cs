/*
 * Contract that links a source hardware address to a target with a scaling factor, sets an integer
 * value at an address, and flushes.
 */
using CyvoTor;

namespace FlightSimBridge
{
    public interface IHardwareRouter
    {
        void LinkAddresses(HardwareAddress source, HardwareAddress target, double factor);

        void Flush();

        void SetAddressValue(HardwareAddress address, int value);
    }
}
