/*
 * Enumerates fourteen display sources numbered zero to thirteen, with None at zero so an unset
 * value equals None.
 */
namespace Dispatch
{
    internal enum DisplaySource
    {
        None = 0,
        PFDCapt = 1,
        PFDFO = 2,
        NDCapt = 3,
        NDFO = 4,
        EICASNormal = 5,
        EICASCompact = 6,
        SEI = 7,
        SysDisplay = 8,
        EFISCaptOut = 9,
        EFISCaptIn = 10,
        EFISFOOut = 11,
        EFISFOIn = 12,
        EICASEFIS = 13,
    }
}
