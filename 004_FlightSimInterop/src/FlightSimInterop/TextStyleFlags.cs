/*
 * Text style bits; Regular at 0 means none is set, and Bold | Italic gives 3.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum TextStyleFlags
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8,
    }
}
