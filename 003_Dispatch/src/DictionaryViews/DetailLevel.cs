/*
 * Two detail levels: Simple, the zero default, and Full.
 */
namespace DictionaryViews
{
    internal enum DetailLevel
    {
        Simple = 0,
        Full = 1,
    }
}
