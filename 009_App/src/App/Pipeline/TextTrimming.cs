/*
 * Lists the ways text is trimmed when it does not fit, with None as zero.
 */
using System.ComponentModel.Design.Serialization;

namespace App.Pipeline
{
	internal enum TextTrimming
	{
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath
	}
}
