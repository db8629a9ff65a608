/*
 * Three cases: no range, a subtype media range, or all media.
 */
namespace Aircraft_Systems
{
    internal enum MediaRangeType
    {
        None,
        SubtypeMediaRange,
        AllMediaRange
    }
}
