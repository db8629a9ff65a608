/*
 * Cockpit display units and EFIS selectors, with None as zero so an unset value means no display.
 */
namespace FlightDataBridge {
    internal enum DisplayUnit {

        None,

        PFDCapt,

        PFDFO,

        NDCapt,

        NDFO,

        EICASNormal,

        EICASCompact,

        SEI,

        SysDisplay,

        EFISCaptOut,

        EFISCaptIn,

        EFISFOOut,

        EFISFOIn,

        EICASEFIS
    }
}
