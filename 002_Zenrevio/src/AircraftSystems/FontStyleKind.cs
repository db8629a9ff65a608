/*
 * Combinable font style bits; Regular is 0, so it means no bits set.
 */
using System;

namespace AircraftSystems
{
    [Flags]
    public enum FontStyleKind
    {
        Regular = 0x0,
        Bold = 0x1,
        Italic = 0x2,
        Underline = 0x4,
        Strikeout = 0x8
    }
}
