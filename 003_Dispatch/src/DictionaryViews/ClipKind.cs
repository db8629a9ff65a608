/*
 * Names the clip shape: none, rectangle or path, with None as the default.
 */
namespace DictionaryViews
{
    internal enum ClipKind
    {
        None = 0,
        Rectangle = 1,
        Path = 2,
    }
}
