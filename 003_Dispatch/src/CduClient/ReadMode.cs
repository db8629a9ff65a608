/*
 * Read modes are default, read ahead or ignore, and Default is zero.
 */
namespace CduClient
{
    internal enum ReadMode
    {
        Default,
        ReadAhead,
        Ignore
    }
}
