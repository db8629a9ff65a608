/*
 * Tags a constant as a string, a symbol or a default value.
 */
namespace DictionaryViews
{
    internal enum ConstantKind
    {
        String = 0,
        Symbol = 1,
        DefaultValue = 2,
    }
}
