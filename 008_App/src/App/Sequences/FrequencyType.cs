/*
 * Radio frequency kinds as consecutive codes, from NONE at 0 to ASOS at 10. These are plain
 * values, not combinable bits.
 */
namespace App.Sequences
{
    internal enum FrequencyType
    {
        NONE = 0x0000_0000,
        ATIS = 0x0000_0001,
        CLEARANCEDELIVERY = 0x0000_0002,
        GROUND = 0x0000_0003,
        TOWER = 0x0000_0004,
        CENTER = 0x0000_0005,
        APPROACH = 0x0000_0006,
        DEPARTURE = 0x0000_0007,
        FSS = 0x0000_0008,
        CTAF = 0x0000_0009,
        ASOS = 0x0000_000a
    }
}
