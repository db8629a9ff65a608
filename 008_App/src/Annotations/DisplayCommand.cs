/*
 * Packs a display command into one number: the high byte picks the action (0x000 scroll, 0x100
 * print, 0x200 menu) and the low byte picks one of eight colours, e.g. PRINT_RED = 0x100 + 2 =
 * 0x102.
 */
namespace Annotations 
    {
    internal enum DisplayCommand
    { 
        SCROLL_BLACK = 0x000,  
        SCROLL_WHITE = 0x001,
        SCROLL_RED = 0x002,    
        SCROLL_GREEN = 0x003,
        SCROLL_BLUE = 0x004,  
        SCROLL_YELLOW = 0x005,
        SCROLL_MAGENTA = 0x006,
        SCROLL_CYAN = 0x007,    
        PRINT_BLACK = 0x100,  
        PRINT_WHITE = 0x101,
        PRINT_RED = 0x102,    
        PRINT_GREEN = 0x103,
        PRINT_BLUE = 0x104,  
        PRINT_YELLOW = 0x105,
        PRINT_MAGENTA = 0x106,
        PRINT_CYAN = 0x107,    
        MENU = 0x200 
    }
    }
