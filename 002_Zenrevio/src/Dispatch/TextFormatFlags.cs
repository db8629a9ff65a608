/*
 * Text layout flags combine by OR; for example NoWrap | NoClip gives 0x5000.
 */
using System;

namespace Dispatch
{
	[Flags]
	public enum TextFormatFlags
	{
		DirectionRightToLeft = 1,
		DirectionVertical = 2,
		FitBlackBox = 4,
		DisplayFormatControl = 0x20,
		NoFontFallback = 0x400,
		MeasureTrailingSpaces = 0x800,
		NoWrap = 0x1000,
		LineLimit = 0x2000,
		NoClip = 0x4000
	}
}
