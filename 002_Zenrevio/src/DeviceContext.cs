/*
 * Holds a port configuration and a back reference to the owning SerialDevice, both set by its
 * constructor.
 */
using AlteLin;
internal partial class SerialDevice
{
    private sealed partial class DeviceContext
    {
        public DeviceConfig portConfig;

        public SerialDevice owner;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DeviceContext()
        {
        }
    }
}
