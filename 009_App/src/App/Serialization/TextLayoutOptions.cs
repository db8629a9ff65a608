/*
 * Text layout flags, each a single bit, so options combine by OR; for example NoWrap | NoClip
 * gives 0x5000.
 */
using System;
namespace App.Serialization
{
    using System.Windows.Forms;

    [Flags]
    enum TextLayoutOptions
    {
        DirectionRightToLeft = 0x00000001,
        DirectionVertical = 0x00000002,
        FitBlackBox = 0x00000004,
        DisplayFormatControl = 0x00000020,
        NoFontFallback = 0x00000400,
        MeasureTrailingSpaces = 0x00000800,
        NoWrap = 0x00001000,
        LineLimit = 0x00002000,
        NoClip = 0x00004000
    }
}
