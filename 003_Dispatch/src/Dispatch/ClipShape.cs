/*
 * Three clip kinds; None is zero, so default(ClipShape) is None.
 */
namespace Dispatch
{
    internal enum ClipShape
    {
        None = 0,
        Rectangle = 1,
        Path = 2,
    }
}
