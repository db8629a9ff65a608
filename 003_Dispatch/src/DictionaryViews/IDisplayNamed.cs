/*
 * Declares a display-name source that also resolves values through IValueResolver.
 */
namespace DictionaryViews
{
    internal interface IDisplayNamed : _3Rkpa2Xj28ptVX02mR4nhx6YScq, IValueResolver
    {
        string GetDisplayName(_NKmSWRwZaAh8vkzzbs5ElHEdEen source);
    }
}
