/*
 * Two failure responses; Ignore is zero and therefore the default.
 */
namespace Dispatch
{
    internal enum FailureMode
    {
        Ignore = 0,
        Error = 1,
    }
}
