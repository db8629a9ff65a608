/*
 * Each member is a distinct power of two from 1 to 8192, so areas can be OR-ed into one mask.
 * Because there is no [Flags], ToString prints a combination as a number.
 */
namespace Aircraft_Systems
{
    internal enum DeviceAccessArea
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
        access_PoILcore = 8192,
    }
}
