/*
 * Position states while parsing JSON, with Error as zero.
 */
namespace App.Sequences
{
    internal enum JsonParseState
    {
        Error = 0,
        Closed = 1,
        Object = 2,
        Array = 3,
        Constructor = 4,
        Property = 5,
        Start = 6,
    }
}
