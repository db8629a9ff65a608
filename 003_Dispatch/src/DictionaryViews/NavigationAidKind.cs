/*
 * Lists four radio navigation aid kinds: VOR, ADF, locator and ILS.
 */
namespace DictionaryViews
{
    internal enum NavigationAidKind
    {
        VOR = 0,
        ADF = 1,
        Locator = 2,
        ILS = 3,
    }
}
