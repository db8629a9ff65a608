/*
 * Three read modes; Default is zero, followed by ReadAhead and Ignore.
 */
namespace Dispatch
{
    internal enum ReadMode
    {
        Default = 0,
        ReadAhead = 1,
        Ignore = 2,
    }
}
