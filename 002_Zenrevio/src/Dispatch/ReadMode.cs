/*
 * Read behaviours: Default is 0, ReadAhead is 1 and Ignore is 2.
 */
namespace Dispatch
{
    public enum ReadMode
    {
        Default = 0,
        ReadAhead,
        Ignore
    }
}
