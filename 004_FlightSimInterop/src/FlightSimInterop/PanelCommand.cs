/*
 * Six panel commands numbered 0 to 5; RESET is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum PanelCommand
    {
        RESET,
        SHOW,
        HIDE,
        TITLE,
        OPTION,
        CHOICE
    }
}
