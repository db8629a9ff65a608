/*
 * Font style bits that combine; Regular is 0, so Bold|Italic gives 3.
 */
using System;

namespace CduClient
{
    [Flags]
    internal enum FontStyleFlags
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }
}
