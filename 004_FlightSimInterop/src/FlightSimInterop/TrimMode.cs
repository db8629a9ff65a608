/*
 * Six trimming modes numbered 0 to 5, with None as the default.
 */
namespace FlightSimInterop
{
    internal enum TrimMode
    {
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }
}
