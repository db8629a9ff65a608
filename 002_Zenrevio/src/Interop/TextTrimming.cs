/*
 * Text trimming options numbered 0 to 5, with None as the default.
 */
namespace Interop
{
	public enum TextTrimming
	{
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath
	}
}
