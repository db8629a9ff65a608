/*
 * Kinds of radio navigation aid: VOR, ADF, locator and ILS.
 */
namespace CduClient
{
    internal enum NavigationAidType
    {
        VOR,
        ADF,
        Locator,
        ILS
    }
}
