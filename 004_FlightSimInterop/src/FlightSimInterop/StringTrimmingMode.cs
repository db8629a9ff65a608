/*
 * Six ways to trim text that does not fit, with or without an ellipsis, numbered 0 to 5.
 */
namespace FlightSimInterop
{
    internal enum StringTrimmingMode
    {
        None = 0,
        Character = 1,
        Word = 2,
        EllipsisCharacter = 3,
        EllipsisWord = 4,
        EllipsisPath = 5,
    }
}
