/*
 * Contract to link two hardware addresses with a scaling factor, set outputs and reset bindings.
 */
using CyvoTor;

namespace AircraftSystems
{
    public interface IHardwareBinding
    {
        void ConnectLink(HardwareAddress source, HardwareAddress target, double factor);

        void Reset();

        void SetOutput(HardwareAddress address, int value);
    }
}
