/*
 * Shape kinds, with None as the zero default.
 */
namespace Dispatch
{
    internal enum ShapeKind
    {
        None,
        Rectangle,
        Path
    }
}
