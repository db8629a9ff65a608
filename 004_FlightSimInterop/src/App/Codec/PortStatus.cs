/*
 * Pin states. The values from 0x0002 to 0x0200 are single bits, while pinRestricted is 0 and
 * pinNotAvailable is 1.
 */
namespace App.Codec
{
    enum PortStatus
    {
        pinRestricted = 0,
        pinNotAvailable = 1,
        digitalInput = 0x0002,
        digitalOutput = 0x0004,
        analogInput = 0x0008,
        analogOutput = 0x0010,
        triggeredInput = 0x0020,
        digitalCounter = 0x0040,
        invertPin = 0x0080,
        PWMoutput = 0x0100,
        MF_AnalogInput = 0x0200
    }
}
