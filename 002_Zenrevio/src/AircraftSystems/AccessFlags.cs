/*
 * Bit flags, one per hardware feature group, each a distinct power of two from 0x1 to 0x2000, so
 * several can be ORed into one access mask.
 */
namespace AircraftSystems
{
    internal enum AccessFlags
    {
        access_IO = 0x1,
        access_analogIn = 0x2,
        access_PWMOut = 0x4,
        access_MatrixKB = 0x8,
        access_I2CMatrixKB = 0x10,
        access_I2CMatrixKBLED = 0x20,
        access_LEDMatrix = 0x40,
        access_PoExtBus = 0x80,
        access_Encoders = 0x100,
        access_Counters = 0x200,
        access_LCD = 0x400,
        access_Sensors = 0x800,
        access_PoIL = 0x1000,
        access_PoILcore = 0x2000
    }
}
