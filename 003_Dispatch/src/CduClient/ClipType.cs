/*
 * Names how a clip is given: none, a rectangle or a path.
 */
namespace CduClient
{
    internal enum ClipType
    {
        None,
        Rectangle,
        Path
    }
}
