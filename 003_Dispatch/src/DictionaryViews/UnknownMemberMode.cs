/*
 * How unknown members are handled: ignored by default, or treated as an error.
 */
namespace DictionaryViews
{
    internal enum UnknownMemberMode
    {
        Ignore = 0,
        Error = 1,
    }
}
