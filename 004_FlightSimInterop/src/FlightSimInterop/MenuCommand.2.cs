/*
 * Names six menu commands numbered 0 to 5, with RESET as zero.
 */
namespace FlightSimInterop
{
    internal enum MenuCommand
    {
        RESET = 0,
        SHOW = 1,
        HIDE = 2,
        TITLE = 3,
        OPTION = 4,
        CHOICE = 5
    }
}
