/*
 * Text trimming choices; None is 0, the default value.
 */
namespace AircraftSystems
{
    public enum TrimmingMode
    {
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }
}
