/*
 * Fourteen access rights, each a separate bit from 1 to 0x2000, so a set of rights fits in one int
 * by OR, and all of them together give 0x3FFF. The enum has no Flags attribute, so ToString on a
 * combination prints the number.
 */
namespace FlightSimInterop
{
    internal enum HardwareAccess
    {
        access_IO = 1,
        access_analogIn = 2,
        access_PWMOut = 4,
        access_MatrixKB = 8,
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
