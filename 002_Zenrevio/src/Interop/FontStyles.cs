/*
 * Font style bits that combine, so Bold | Italic equals 3.
 */
using System;

namespace Interop
{
	[Flags]
	public enum FontStyles
	{
		Regular = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
		Strikeout = 8
	}
}
