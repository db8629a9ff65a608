/*
 * Runway suffix codes from NONE at 0 through B at 6. They are plain values, since CENTER is 3,
 * which equals LEFT | RIGHT.
 */
namespace App.Sequences
{
    internal enum RunwayDesignator
    {
        NONE = 0x0000_0000,
        LEFT = 0x0000_0001,
        RIGHT = 0x0000_0002,
        CENTER = 0x0000_0003,
        WATER = 0x0000_0004,
        A = 0x0000_0005,
        B = 0x0000_0006
    }
}
