/*
 * Three line-end kinds, with None at zero and so the default.
 */
namespace Dispatch
{
    internal enum LineEndStyle
    {
        None = 0,
        Path = 1,
        AdjustableArrow = 2,
    }
}
