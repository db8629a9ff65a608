/*
 * Declares generic value resolution in which the caller picks T for the result.
 */
namespace DictionaryViews
{
    internal interface IValueResolver
    {
        T ResolveValue<T>(_OLItl220wafC9k7q3nerBZXolKk source);
    }
}
