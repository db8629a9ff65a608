/*
 * Six panel commands, reset, show, hide, title, option and choice, numbered zero to five.
 */
namespace AlteLin
{
    enum PanelCommand
    {
        RESET,

        SHOW,

        HIDE,

        TITLE,

        OPTION,

        CHOICE
    }
}
