/*
 * Declares int-backed option enums for text layout, line caps, dash styles, measurement units,
 * clip shapes and path-building steps. Only TextLayoutOptions is a bit set.
 */
using System;

namespace FlightSimInterop
{
    /// <summary>
    /// Each member is a single bit, so options combine with |; for example, NoWrap | NoClip = 4096
    /// + 16384 = 20480. Bits 8, 16 and 64 through 512 have no name.
    /// </summary>
    [Flags]
    internal enum TextLayoutOptions : int
    {
        DirectionRightToLeft = 1,
        DirectionVertical = 2,
        FitBlackBox = 4,
        DisplayFormatControl = 32,
        NoFontFallback = 1024,
        MeasureTrailingSpaces = 2048,
        NoWrap = 4096,
        LineLimit = 8192,
        NoClip = 16384,
    }

    internal enum CapStyle : int
    {
        None = 0,
        Path = 1,
        AdjustableArrow = 2,
    }

    internal enum LineStyle : int
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5,
    }

    /// <summary>
    /// This is an enum, separate from the MeasureUnit struct that has a similar name.
    /// </summary>
    internal enum MeasureUnit2 : int
    {
        World = 0,
        Display = 1,
        Pixel = 2,
        Point = 3,
        Inch = 4,
        Document = 5,
        Millimeter = 6,
    }

    internal enum ClipShape : int
    {
        None = 0,
        Rectangle = 1,
        Path = 2,
    }

    internal enum PathOperation : int
    {
        None = 0,
        AddArc = 1,
        AddCurve = 2,
        AddEllipse = 3,
        AddLine = 4,
        AddLines = 5,
        AddPath = 6,
        AddPie = 7,
        AddPolygon = 8,
        AddRectangle = 9,
        CloseFigure = 10,
        StartFigure = 11,
        Transform = 12,
    }
}
