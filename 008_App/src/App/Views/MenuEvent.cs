/*
 * The ten selection events take 0 to 9, while status events start at 0x00010000 and count upward
 * from there.
 */
namespace App.Views
{
    internal enum MenuEvent
    {
        MENU_SELECT_1,
        MENU_SELECT_2,
        MENU_SELECT_3,
        MENU_SELECT_4,
        MENU_SELECT_5,
        MENU_SELECT_6,
        MENU_SELECT_7,
        MENU_SELECT_8,
        MENU_SELECT_9,
        MENU_SELECT_10,
        DISPLAYED = 0x00010000,
        QUEUED,
        REMOVED,
        REPLACED,
        TIMEOUT
    }
}
