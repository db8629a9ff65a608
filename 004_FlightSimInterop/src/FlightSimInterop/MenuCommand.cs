/*
 * Six menu commands, RESET through CHOICE, numbered zero to five.
 */
namespace FlightSimInterop
{
    internal enum MenuCommand
    {
        RESET,
        SHOW,
        HIDE,
        TITLE,
        OPTION,
        CHOICE
    }
}
