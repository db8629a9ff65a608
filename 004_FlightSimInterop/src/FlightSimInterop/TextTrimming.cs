/*
 * Six trimming choices: None is zero, followed by plain and ellipsis trimming by character, word
 * or path.
 */
namespace FlightSimInterop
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
