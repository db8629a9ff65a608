/*
 * Text window kinds: values 0 to 7 are colours, each colour plus 256 gives its print variant, and
 * 512 and 768 stand for a menu and a message window.
 */
namespace FlightSimBridge
{

    enum TextWindowType
    { //256 smaller the line scrolls, 256 bigger the line prints
        SCROLL_BLACK = 0,
        SCROLL_WHITE = 1,
        SCROLL_RED = 2,
        SCROLL_GREEN = 3,
        SCROLL_BLUE = 4,
        SCROLL_YELLOW = 5,
        SCROLL_MAGENTA = 6,
        SCROLL_CYAN = 7,
        /// <summary>
        /// Example: PRINT_RED = 2 + 256 = 258, and subtracting 256 gives back the value of
        /// SCROLL_RED.
        /// </summary>
        PRINT_BLACK = SCROLL_BLACK + 256,
        PRINT_WHITE = SCROLL_WHITE + 256,
        PRINT_RED = SCROLL_RED + 256,
        PRINT_GREEN = SCROLL_GREEN + 256,
        PRINT_BLUE = SCROLL_BLUE + 256,
        PRINT_YELLOW = SCROLL_YELLOW + 256,
        PRINT_MAGENTA = SCROLL_MAGENTA + 256,
        PRINT_CYAN = SCROLL_CYAN + 256,
        MENU = 512,
        MESSAGE_WINDOW = 768
    }
}
