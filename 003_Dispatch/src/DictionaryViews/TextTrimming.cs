/*
 * Text trimming modes: none, by character or word, or with an ellipsis.
 */
namespace DictionaryViews
{
    internal enum TextTrimming
    {
        None = 0,
        Character = 1,
        Word = 2,
        EllipsisCharacter = 3,
        EllipsisWord = 4,
        EllipsisPath = 5,
    }
}
