/*
 * Display modes numbered from None (0) to EICASEFIS (13) in declaration order; inserting a member
 * renumbers every later one.
 */
namespace Aircraft_Systems
{
    internal enum MfdMode
    {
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
