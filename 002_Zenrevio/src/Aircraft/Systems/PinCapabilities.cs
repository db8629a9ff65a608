/*
 * Pin capability codes: zero means restricted, one means unavailable, and 2 through 512 are single
 * bits, although the enum carries no Flags attribute.
 */
namespace Aircraft_Systems
{
    internal enum PinCapabilities
    {
        pinRestricted = 0,
        pinNotAvailable = 1,
        digitalInput = 2,
        digitalOutput = 4,
        analogInput = 8,
        analogOutput = 16,
        triggeredInput = 32,
        digitalCounter = 64,
        invertPin = 128,
        PWMoutput = 256,
        MF_AnalogInput = 512,
    }

}
