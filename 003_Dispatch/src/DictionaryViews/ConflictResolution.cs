/*
 * Chooses what a conflict does: replace, be ignored, or raise an error.
 */
namespace DictionaryViews
{
    internal enum ConflictResolution
    {
        Replace = 0,
        Ignore = 1,
        Error = 2,
    }
}
