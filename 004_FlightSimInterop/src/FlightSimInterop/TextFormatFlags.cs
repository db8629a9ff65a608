/*
 * Text layout option bits; each is a distinct power of two, with gaps where no member is defined.
 */
using System;

namespace FlightSimInterop {
  [Flags]
  internal enum TextFormatFlags : int {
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
}
