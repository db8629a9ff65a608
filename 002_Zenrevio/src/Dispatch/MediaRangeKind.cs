/*
 * Classifies a media range as none, subtype-wide or matching all types.
 */
namespace Dispatch
{
    internal enum MediaRangeKind
    {
        None,
        SubtypeMediaRange,
        AllMediaRange
    }
}
