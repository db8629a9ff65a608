/*
 * Defines access rights as distinct powers of two from 1 to 8192, so they combine with bitwise OR;
 * access_IO | access_Encoders gives 257.
 */
namespace FlightSimInterop
{
    internal enum DeviceAccessFlags
    {
        access_IO = 1,
        access_analogIn = 2,
        access_PWMOut = 4,
        access_MatrixKB = 8,
        access_I2CMatrixKB = 16,
        access_I2CMatrixKBLED = 32,
        access_LEDMatrix = 64,
        access_PoExtBus = 128,
        access_Encoders = 256,
        access_Counters = 512,
        access_LCD = 1024,
        access_Sensors = 2048,
        access_PoIL = 4096,
        access_PoILcore = 8192
    }
}
