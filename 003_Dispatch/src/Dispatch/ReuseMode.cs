/*
 * Three reuse choices; Auto is zero, followed by Reuse and Replace.
 */
namespace Dispatch
{
    internal enum ReuseMode
    {
        Auto = 0,
        Reuse = 1,
        Replace = 2,
    }
}
