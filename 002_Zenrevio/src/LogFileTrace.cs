/*
 * Caution levels start at 1, so Amber is 2, Red 3 and None 4; no member is zero.
 */
using log4net.Core;

internal enum
CautionLevel
{
    Green = 1,
    Amber,
    Red,
    None
}
