/*
 * Six trimming modes: None at zero, then character, word and ellipsis variants.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum TextTrimming
{
	None,
	Character,
	Word,
	EllipsisCharacter,
	EllipsisWord,
	EllipsisPath
}
