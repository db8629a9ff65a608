/*
 * Two ranges share one type: menu choices 0 to 9, where MENU_SELECT_n is n - 1, and status events
 * from 0x10000 upward, so any value below 0x10000 is a selection.
 */
namespace Annotations 
    {
    internal enum MenuNotification
    { 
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
        DISPLAYED = 0x10000,
        QUEUED = 0x10001, 
        REMOVED = 0x10002, 
        REPLACED = 0x10003,
        TIMEOUT= 0x10004
    }
    }
