/*
 * Chooses whether assemblies are loaded or ignored; Ignore is zero, the default.
 */
namespace DictionaryViews
{
    internal enum AssemblyLoadMode
    {
        Ignore = 0,
        Load = 1,
    }
}
