/*
 * Picks how a cache write treats an entry: automatic, reuse or replace.
 */
namespace DictionaryViews
{
    internal enum CacheWriteMode
    {
        Auto = 0,
        Reuse = 1,
        Replace = 2,
    }
}
