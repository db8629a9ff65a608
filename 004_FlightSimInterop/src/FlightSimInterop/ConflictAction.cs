/*
 * Public choice of Replace, Ignore or Error; default(ConflictAction) is Replace.
 */
namespace FlightSimInterop
{
    public enum ConflictAction
    {
        Replace = 0,
        Ignore = 1,
        Error = 2
    }
}
