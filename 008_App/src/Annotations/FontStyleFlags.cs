using System;

namespace Annotations
{
	/// <summary>
	/// Combinable font style bits over Regular at zero, so that for example Bold | Italic is 3.
	/// </summary>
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
