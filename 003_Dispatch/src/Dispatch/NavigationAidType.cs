/*
 * Four navigation aid kinds; VOR is zero, so a default value reads as VOR.
 */
namespace Dispatch
{
    internal enum NavigationAidType
    {
        VOR = 0,
        ADF = 1,
        Locator = 2,
        ILS = 3,
    }
}
