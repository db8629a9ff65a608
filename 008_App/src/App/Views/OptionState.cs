/*
 * Option visibility and choice: -1 hides, 0 shows, and 1 through 10 pick a numbered option by that
 * value.
 */
namespace App.Views
{
    internal enum OptionState
    {
        OPTION_HIDE = -1,
        OPTION_SHOW = 0,
        OPTION_01 = 1,
        OPTION_02 = 2,
        OPTION_03 = 3,
        OPTION_04 = 4,
        OPTION_05 = 5,
        OPTION_06 = 6,
        OPTION_07 = 7,
        OPTION_08 = 8,
        OPTION_09 = 9,
        OPTION_10 = 10
    }
}
