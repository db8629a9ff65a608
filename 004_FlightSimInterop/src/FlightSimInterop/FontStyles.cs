/*
 * Font style bits that combine; Regular is 0, so Bold | Italic gives 3.
 */
using System;

namespace FlightSimInterop;

[Flags]
internal enum FontStyles
{
	Regular = 0,
	Bold = 1,
	Italic = 2,
	Underline = 4,
	Strikeout = 8
}
