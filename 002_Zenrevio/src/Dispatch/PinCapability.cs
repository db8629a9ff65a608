/*
 * Values from digitalInput up are distinct powers of two, 2 through 512, so they can be combined
 * bitwise. pinRestricted is 0 and pinNotAvailable is 1.
 */
namespace Dispatch
{
    internal enum PinCapability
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
        MF_AnalogInput = 512
    }
}
