/*
 * Outcome of a parse attempt: Parsed is 0, and two failure kinds follow.
 */
namespace App.Codec
{
    internal enum ParseResult
    {
        Parsed = 0,
        NotParsed = 1,
        InvalidFormat = 2,
    }
}
