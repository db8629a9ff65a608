/*
 * Combines menu selection codes with status notifications about a menu in one enum.
 */
namespace Dispatch
{
    internal enum MenuEvent
    {
        /// <summary>
        /// Selections run from 0 to 9, so MENU_SELECT_n equals n minus 1. The status codes start at
        /// 65536, well above any selection index.
        /// </summary>
        MENU_SELECT_1 = 0,
        MENU_SELECT_2 = 1,
        MENU_SELECT_3 = 2,
        MENU_SELECT_4 = 3,
        MENU_SELECT_5 = 4,
        MENU_SELECT_6 = 5,
        MENU_SELECT_7 = 6,
        MENU_SELECT_8 = 7,
        MENU_SELECT_9 = 8,
        MENU_SELECT_10 = 9,
        DISPLAYED = 65536,
        QUEUED = 65537,
        REMOVED = 65538,
        REPLACED = 65539,
        TIMEOUT = 65540
    }
}
