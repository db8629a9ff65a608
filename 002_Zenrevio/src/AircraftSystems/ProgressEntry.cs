/*
 * Pairs an integer code with a HardwareDescriptor.
 */
namespace AircraftSystems
{
    internal struct ProgressEntry
    {
        public int Code;

        public HardwareDescriptor Info;
    }
}
