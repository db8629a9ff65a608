/*
 * Enumerations for text and region work. FontStyleFlags and TextLayoutOptions are bit flags that
 * combine, for example Bold | Italic = 3. MeasurementUnit and SetOperation each select exactly one
 * option.
 */
using System;
using System.Numerics;

namespace App.Pipeline
{
	[Flags]
	internal enum FontStyleFlags
	{
		/// <summary>
		/// Regular is zero, so it means that no other style bit is set; a bitwise AND cannot test
		/// for it.
		/// </summary>
		Regular = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
		Strikeout = 8
	}

	internal enum MeasurementUnit
	{
		World = 0,
		Display = 1,
		Pixel = 2,
		Point = 3,
		Inch = 4,
		Document = 5,
		Millimeter = 6
	}

	[Flags]
	internal enum TextLayoutOptions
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

	internal enum SetOperation
	{
		Replace,
		Intersect,
		Union,
		Xor,
		Exclude,
		Complement
	}
}
