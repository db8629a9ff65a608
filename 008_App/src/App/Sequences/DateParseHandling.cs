/*
 * Picks whether date-like text is parsed, and into which type.
 */
namespace App.Sequences
{
    internal enum DateParseHandling
    {
        None = 0,
        DateTime = 1,
        DateTimeOffset = 2,
    }
}
